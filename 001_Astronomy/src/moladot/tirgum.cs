/*
 * Four tirgum options, with None first and therefore the default.
 */
using System.Windows;
using System.Windows.Forms;
using Degrees;
using NetunimXML;

namespace moladot
{
    public enum tirgum { None, Ezrahi, HatsotMemutsa, HatsotAmiti }
}
