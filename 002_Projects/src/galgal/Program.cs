/*
 * Starts the program with the working directory set to the executable's folder, then runs FGalgal.
 */
using System;
using System.Windows.Forms;

namespace galgal
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Application.EnableVisualStyles();
            Application.Run(new FGalgal());
        }
    }
}
