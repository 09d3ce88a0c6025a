/*
 * Two lists of shita options, eight shitaG and six shitaM values; three names appear in both.
 */
using System.Windows.Forms;
using System.Linq.Expressions;

namespace Astronomy.yashan
{
    public enum shitaG
    {
        Sheli, Magih, navaKodesh, hazoI, YesodOlam, raabah, mefaresh, talmay
    };

    public enum shitaM
    {
        rambam100, rambam354, albatani, YesodOlam, raabah, talmay
    };

}
