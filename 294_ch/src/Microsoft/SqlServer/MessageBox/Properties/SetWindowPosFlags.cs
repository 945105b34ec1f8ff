/*
 * Win32 SetWindowPos flag bits. Each value is a distinct power of two from 1 to 1024, so several
 * flags can be combined with bitwise OR into one argument.
 */
namespace Microsoft.SqlServer.MessageBox.Properties
{
    internal class SetWindowPosFlags
    {
        public static ushort SWP_NOSIZE = 1;

        public static ushort SWP_NOMOVE = 2;

        public static ushort SWP_NOZORDER = 4;

        public static ushort SWP_NOREDRAW = 8;

        public static ushort SWP_NOACTIVATE = 16;

        public static ushort SWP_FRAMECHANGED = 32;

        public static ushort SWP_SHOWWINDOW = 64;

        public static ushort SWP_HIDEWINDOW = 128;

        public static ushort SWP_NOCOPYBITS = 256;

        public static ushort SWP_NOOWNERZORDER = 512;

        public static ushort SWP_NOSENDCHANGING = 1024;
    }
}
