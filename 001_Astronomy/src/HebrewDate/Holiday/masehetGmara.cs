/*
 * Describes a talmud tractate by name, number of dapim and optional first daf, and gives the fixed
 * list in study order that dafYomi walks. masehetGmaraB and masehetGmaraY each hold one static
 * array for their talmud and return it from shas. Their public parameterless constructors let
 * dafYomi create an instance just to reach that list.
 */
namespace HebrewDate.Holiday
{
    /// <summary>
    /// מסכת גמרא: שמה ומספר הדפים הנלמדים בה
    /// </summary>
    public abstract class masehetGmara
    {
        readonly string name;
        /// <summary>
        /// מספר הדפים
        /// </summary>
        public readonly int dapim;
        /// <summary>
        /// הדף הראשון, כשהמסכת ממשיכה את מספור קודמתה (0 = תחילת המסכת)
        /// </summary>
        public readonly int rishon;

        /// <summary>
        /// Leaves name null and dapim and rishon at 0; such an instance only serves to reach shas.
        /// </summary>
        protected masehetGmara() { }

        /// <summary>
        /// rishon defaults to 0, which dafYomi replaces with its startMassehet.
        /// </summary>
        protected masehetGmara(string name, int dapim, int rishon = 0)
        {
            this.name = name;
            this.dapim = dapim;
            this.rishon = rishon;
        }

        /// <summary>
        /// המסכתות לפי סדר הלימוד
        /// </summary>
        public abstract masehetGmara[] shas { get; }

        /// <summary>
        /// The name alone, as printed in daf yomi results.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// מסכת בתלמוד הבבלי (2711 דפים מדף ב')
    /// </summary>
    public class masehetGmaraB : masehetGmara
    {
        /// <summary>
        /// The order here is the study order. Kinim, Tamid and Middot set rishon, so dafYomi
        /// numbers them from it, adding offsets 0 to dapim - 1. Kinim covers daf 23 to 25, Tamid 26
        /// to 33 and Middot 34 to 37.
        /// </summary>
        static readonly masehetGmaraB[] all =
        {
            new masehetGmaraB("ברכות", 63), new masehetGmaraB("שבת", 156), new masehetGmaraB("עירובין", 104),
            new masehetGmaraB("פסחים", 120), new masehetGmaraB("שקלים", 21), new masehetGmaraB("יומא", 87),
            new masehetGmaraB("סוכה", 55), new masehetGmaraB("ביצה", 39), new masehetGmaraB("ראש השנה", 34),
            new masehetGmaraB("תענית", 30), new masehetGmaraB("מגילה", 31), new masehetGmaraB("מועד קטן", 28),
            new masehetGmaraB("חגיגה", 26), new masehetGmaraB("יבמות", 121), new masehetGmaraB("כתובות", 111),
            new masehetGmaraB("נדרים", 90), new masehetGmaraB("נזיר", 65), new masehetGmaraB("סוטה", 48),
            new masehetGmaraB("גיטין", 89), new masehetGmaraB("קידושין", 81), new masehetGmaraB("בבא קמא", 118),
            new masehetGmaraB("בבא מציעא", 118), new masehetGmaraB("בבא בתרא", 175), new masehetGmaraB("סנהדרין", 112),
            new masehetGmaraB("מכות", 23), new masehetGmaraB("שבועות", 48), new masehetGmaraB("עבודה זרה", 75),
            new masehetGmaraB("הוריות", 13), new masehetGmaraB("זבחים", 119), new masehetGmaraB("מנחות", 109),
            new masehetGmaraB("חולין", 141), new masehetGmaraB("בכורות", 60), new masehetGmaraB("ערכין", 33),
            new masehetGmaraB("תמורה", 33), new masehetGmaraB("כריתות", 27), new masehetGmaraB("מעילה", 21),
            new masehetGmaraB("קינים", 3, 23), new masehetGmaraB("תמיד", 8, 26), new masehetGmaraB("מדות", 4, 34),
            new masehetGmaraB("נדה", 72)
        };

        /// <summary>
        /// Public so it meets dafYomi's new() constraint; the named constructor stays private, so
        /// only this class fills the list.
        /// </summary>
        public masehetGmaraB() { }

        masehetGmaraB(string name, int dapim, int rishon = 0) : base(name, dapim, rishon) { }

        /// <summary>
        /// Every instance returns the same static array, not a copy.
        /// </summary>
        public override masehetGmara[] shas
        {
            get { return all; }
        }
    }

    /// <summary>
    /// מסכת בתלמוד הירושלמי, דפוס וילנא (1554 דפים מדף א')
    /// </summary>
    public class masehetGmaraY : masehetGmara
    {
        /// <summary>
        /// No entry sets rishon, so every tractate starts at dafYomi's startMassehet. Place 70 here
        /// passes Berakhot's 68 and lands on Pe'ah with i = 2.
        /// </summary>
        static readonly masehetGmaraY[] all =
        {
            new masehetGmaraY("ברכות", 68), new masehetGmaraY("פאה", 37), new masehetGmaraY("דמאי", 34),
            new masehetGmaraY("כלאים", 44), new masehetGmaraY("שביעית", 31), new masehetGmaraY("תרומות", 59),
            new masehetGmaraY("מעשרות", 26), new masehetGmaraY("מעשר שני", 33), new masehetGmaraY("חלה", 28),
            new masehetGmaraY("ערלה", 20), new masehetGmaraY("ביכורים", 13), new masehetGmaraY("שבת", 92),
            new masehetGmaraY("עירובין", 65), new masehetGmaraY("פסחים", 71), new masehetGmaraY("ביצה", 22),
            new masehetGmaraY("ראש השנה", 22), new masehetGmaraY("יומא", 42), new masehetGmaraY("סוכה", 26),
            new masehetGmaraY("תענית", 26), new masehetGmaraY("שקלים", 33), new masehetGmaraY("מגילה", 34),
            new masehetGmaraY("חגיגה", 22), new masehetGmaraY("מועד קטן", 19), new masehetGmaraY("יבמות", 85),
            new masehetGmaraY("כתובות", 72), new masehetGmaraY("סוטה", 47), new masehetGmaraY("נדרים", 40),
            new masehetGmaraY("נזיר", 47), new masehetGmaraY("גיטין", 54), new masehetGmaraY("קידושין", 48),
            new masehetGmaraY("בבא קמא", 44), new masehetGmaraY("בבא מציעא", 37), new masehetGmaraY("בבא בתרא", 34),
            new masehetGmaraY("שבועות", 44), new masehetGmaraY("מכות", 9), new masehetGmaraY("סנהדרין", 57),
            new masehetGmaraY("עבודה זרה", 37), new masehetGmaraY("הוריות", 19), new masehetGmaraY("נדה", 13)
        };

        public masehetGmaraY() { }

        /// <summary>
        /// Takes no rishon, so each entry keeps the base default of 0.
        /// </summary>
        masehetGmaraY(string name, int dapim) : base(name, dapim) { }

        public override masehetGmara[] shas
        {
            get { return all; }
        }
    }
}
