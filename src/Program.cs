/*
 * Starts the program: turns on visual styles and GDI text rendering, then runs the message loop on
 * a FormNotifyIcon window.
 */
using System;
using System.Windows.Forms;

namespace appConnection_ralleTor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormNotifyIcon());
        }
    }
}
