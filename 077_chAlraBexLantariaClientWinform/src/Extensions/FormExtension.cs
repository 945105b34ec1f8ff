/*
 * Restores a minimized form to its previous window state through the user32 ShowWindow call; a
 * form that is not minimized is left unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Winform.Extensions
{
    public static class FormExtension
    {
        /// <summary>
        /// Win32 restore command.
        /// </summary>
        private const UInt32 SW_RESTORE = 0x00000009;

        [DllImport("user32.dll")]
        private static extern Int32 ShowWindow(IntPtr hWnd, UInt32 msg);

        public static void Restore(this Form form)
        {
            if (form.WindowState is FormWindowState.Minimized)
            {
                ShowWindow(form.Handle, SW_RESTORE);
            }
        }
    }
}
