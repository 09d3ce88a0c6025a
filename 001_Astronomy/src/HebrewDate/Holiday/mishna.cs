using moladot;
using PlaceAstronomy;


namespace HebrewDate.Holiday
{
    /// <summary>
    /// מייצג משנה לפי הפרק ומספר המשנה בפרק
    /// </summary>
    public struct mishna
    {
        public perekMishnayot perek;
        public int numMishna;
        /// <summary>
        /// The second argument is stored as numMishna with no range check against the chapter's
        /// length.
        /// </summary>
        public mishna(perekMishnayot perek, int mishna)
        {
            this.perek = perek;
            this.numMishna = mishna;
        }
    }
}
