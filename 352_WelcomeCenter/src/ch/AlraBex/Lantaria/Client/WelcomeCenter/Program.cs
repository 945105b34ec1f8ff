/*
 * Starts the Windows Forms application and runs its message loop on a new ZalsaTra until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.WelcomeCenter
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must come before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ZalsaTra());
        }
    }
}
