/*
 * Plain data record for one externally defined star: its name, equatorial position and magnitude,
 * plus the daily rates at which Kohavshevetkatan advances the two coordinates before precession.
 */
using System.Windows.Forms;
using Astronomy;
using PlaceAstronomy;
using NetunimXML;
using Astronomy.Meduyak;

namespace Astronomy.Meduyak
{
    public struct netuneKohavshevetkatan
    {
        public string name { get; set; }
        public double alia
        {
            get; set;
        }
        public double netiya
        {
            get; set;
        }
        public double magnitude
        {
            get; set;
        }
        public double mahalahYomaliya
        {
            get; set;

        }
        public double mahalahYomnetiya
        {
            get; set;

        }
    }
}
