/*
 * Starts the Windows Forms application and opens Form1, passing the first command-line argument
 * when one is given.
 */
using System;
using System.Windows.Forms;

namespace BLayout
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Missing, null or empty first arguments fall back to the parameterless constructor;
            // any arguments after the first are ignored.
            if (args != null && args.Length > 0 && args[ 0 ] != null && args[ 0 ].Length > 0)
                Application.Run(new Form1(args[ 0 ]));
            else
                Application.Run(new Form1());
        }
    }
}
