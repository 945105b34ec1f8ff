using System;
using System.Runtime.InteropServices;

namespace ch.AlraBex.Lantaria
{
    public enum HighDpiMode
    {
        DpiUnaware,
        SystemAware,
        PerMonitor,
        PerMonitorV2,
        DpiUnawareGdiScaled
    }

    internal static class HighDpi
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetProcessDpiAwarenessContext(IntPtr dpiContext);

        public static bool SetHighDpiMode(HighDpiMode highDpiMode)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }
            IntPtr context;
            switch (highDpiMode)
            {
                case HighDpiMode.DpiUnaware:
                    context = new IntPtr(-1);
                    break;
                case HighDpiMode.SystemAware:
                    context = new IntPtr(-2);
                    break;
                case HighDpiMode.PerMonitor:
                    context = new IntPtr(-3);
                    break;
                case HighDpiMode.PerMonitorV2:
                    context = new IntPtr(-4);
                    break;
                default:
                    context = new IntPtr(-5);
                    break;
            }
            try
            {
                return SetProcessDpiAwarenessContext(context);
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
