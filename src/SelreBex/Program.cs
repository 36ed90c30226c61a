/*
 * Entry point of the WinForms application: turns on visual styles, then runs Form1 until it is
 * closed.
 */
using System;
using System.Windows.Forms;

namespace SelreBex
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
