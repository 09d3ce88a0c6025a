/*
 * Declares Isun, the members a computed body exposes: new_kohav builds a kohav for a day count and
 * an optional place, metsaMifgash takes a function of a kohav, a time, a target value and two
 * tolerances, and the rest are read-only position and time values. It also holds the planets, gvul
 * and sugOfek enumerations.
 */
using System;
using System.Windows.Forms;
using Degrees;
using NetunimXML;
using PlaceAstronomy;
using moladot;
using Astronomy.Meduyak;

namespace Astronomy
{
    public interface Isun
    {
        kohav new_kohav(double days, place Place = null);

        double metsaMifgash(Func<kohav, double> thunatStar, double timeEG, double mevukash, double epsilon = 5e-323, double epsilonYeush = 5e-324);
        int max_iteration();

        Hour.hour hourTselTfila { get; }
        Hour.hour hourTfila { get; }
        place cur_place { get; }
        double Days { get; }
        double distanceT { get; }
        double distance { get; }
        double radGuf { get; }
        degreesMinus SDT { get; }
        degrees mean { get; }
        degrees longitude { get; }
        degrees  azimutT { get; }
        degreesMinus latitude { get; }
        degreesMinus heightT { get; }
    }

    public enum planets
    {
        /// <summary>
        /// None is the last of the 11 members, after Moon and sun.
        /// </summary>
        Merkury, Venus, Mars, Jupiter, Saturn, Uranus, Neptune, Pluto, Moon, sun, None
    }

    public enum gvul
    {
        TALE, SHOR, TEOMIM, SARTAN, ARIE, BETULA, MOZNAIM, AKRAV, KASHAT, GDI, DLI, DAGIM, NAHASH
    }

    public enum sugOfek
    {
        astronomy = 0, harCos = 1, harPashut = 2, harhofman1 = 3, harhofman2 = 4, nire = 5
    }
}
