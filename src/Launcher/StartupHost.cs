/*
 * Starts the Windows Forms application with visual styles and GDI text rendering, then runs Form1
 * as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace Launcher
{
    static class StartupHost
    {
        /// <summary>
        ///  應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WISE_Utility.Form1());
        }
    }
}
