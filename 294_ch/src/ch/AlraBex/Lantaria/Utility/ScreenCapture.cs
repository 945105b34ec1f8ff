using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Utility
{
    public static class ScreenCapture
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;

            public int Top;

            public int Right;

            public int Bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        public static Image CaptureWindow(IntPtr handle)
        {
            Control control = Control.FromHandle(handle);
            if (control != null && control.Width > 0 && control.Height > 0)
            {
                Bitmap bitmap = new Bitmap(control.Width, control.Height);
                control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
                return bitmap;
            }

            GetWindowRect(handle, out RECT rect);
            int width = Math.Max(1, rect.Right - rect.Left);
            int height = Math.Max(1, rect.Bottom - rect.Top);
            Bitmap screen = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(screen))
            {
                graphics.CopyFromScreen(rect.Left, rect.Top, 0, 0, new Size(width, height));
            }
            return screen;
        }
    }
}
