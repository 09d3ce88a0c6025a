using System;
using Astronomy;

namespace Astronomy.Meduyak
{
    /// <summary>
    /// Bit flags. All is 3, which is Aberration | Nutation. Short (4) and LP (8) are separate bits
    /// that can be added.
    /// </summary>
    [Flags]
    public enum mode
    {
        None=0,Aberration=1,Nutation=2,All=3,Short=4,LP=8
    }

    /// <summary>
    /// מספרי הגופים שאחרי כוכבי הלכת בדיוק
    /// </summary>
    public enum other
    {
        pluto = 7, shemesh = 8, yareah = 9, lunarNode = 10
    }
}
