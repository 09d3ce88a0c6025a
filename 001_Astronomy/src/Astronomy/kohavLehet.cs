/*
 * Base for bodies identified by a planets value. It stores that value and derives heliocentric
 * longitude, latitude and distance from the subclass's helioCentricPosition at the object's own
 * time. It also maps the value to a Hebrew display name and to the iteration settings. Itsel is an
 * empty marker interface.
 */
using System;
using System.ComponentModel;
using Degrees;
using PlaceAstronomy;

namespace Astronomy
{
    /// <summary>
    /// כוכב לכת - כוכב הסובב את השמש
    /// </summary>
    public abstract class kohavLehet : kohav
    {
        /// <summary>
        /// The two constructors take time and place in opposite orders and pass them to the
        /// matching base constructors.
        /// </summary>
        public kohavLehet(double time, planets sug, place cur_place)
            : base(time, cur_place)
        {
            this.sug = sug;
        }

        public kohavLehet(place cur_place, planets sug, double timeEG)
            : base(cur_place, timeEG)
        {
            this.sug = sug;
        }

        [DisplayName("סוג")]
        public planets sug { get; }

        /// <summary>
        /// מיקום הכוכב במבט ממרכז השמש
        /// </summary>
        public abstract coordinate3D helioCentricPosition(double days_grinich_ephemric);

        /// <summary>
        /// Each read recomputes the position at DaysEG, so the three heliocentric properties below
        /// each make their own call.
        /// </summary>
        [Browsable(false)]
        public coordinate3D HelioCentric
        {
            get { return helioCentricPosition(DaysEG); }
        }

        [DisplayName("אורך הליוצנטרי")]
        [Category("אורך ורוחב")]
        [Description("אורך הכוכב במבט ממרכז השמש")]
        public virtual degrees longitdeHelioCentric
        {
            get { return HelioCentric.longitude; }
        }

        [DisplayName("רוחב הליוצנטרי")]
        [Category("אורך ורוחב")]
        [Description("רוחב הכוכב במבט ממרכז השמש")]
        public virtual degreesMinus latitudeHelioCentric
        {
            get { return HelioCentric.latitude; }
        }

        [DisplayName("מרחק הליוצנטרי")]
        [Category("מרחק")]
        [Description("מרחק הכוכב ממרכז השמש ביחידות אסטרונומיות")]
        public virtual double distanceHelioCentric
        {
            get { return HelioCentric.distance; }
        }

        /// <summary>
        /// קוטר הכוכב במעלות
        /// </summary>
        [DisplayName("עובי")]
        [Category("גודל")]
        public virtual degreesMinus ovi
        {
            // The full width is taken as twice SD.
            get { return (degreesMinus)(SD * 2); }
        }

        [DisplayName("שם")]
        public override string name
        {
            get
            {
                switch (sug)
                {
                    case planets.Merkury: return "כוכב";
                    case planets.Venus: return "נוגה";
                    case planets.Mars: return "מאדים";
                    case planets.Jupiter: return "צדק";
                    case planets.Saturn: return "שבתאי";
                    case planets.Uranus: return "אורנוס";
                    case planets.Neptune: return "נפטון";
                    case planets.Pluto: return "פלוטו";
                    case planets.Moon: return "ירח";
                    case planets.sun: return "שמש";
                    // A sug with no case here gets the general planet name.
                    default: return "כוכב לכת";
                }
            }
        }

        [Browsable(false)]
        public override double intervalInterpoulatsia
        {
            // The moon uses a quarter-day interval, every other sug one day.
            get { return sug == planets.Moon ? 0.25 : 1; }
        }

        public override int max_iteration()
        {
            // The moon gets up to 7 iterations, other bodies 3.
            return sug == planets.Moon ? 7 : 3;
        }
    }

    /// <summary>
    /// צל הארץ
    /// </summary>
    public interface Itsel
    {
    }
}
