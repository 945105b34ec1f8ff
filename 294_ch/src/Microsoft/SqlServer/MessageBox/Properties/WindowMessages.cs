/*
 * Win32 window message identifiers stored as ushort constants, which can be compared against the
 * message number a window procedure receives.
 */
namespace Microsoft.SqlServer.MessageBox.Properties
{
    internal class WindowMessages
    {
        public const ushort WM_INITDIALOG = 272;

        public const ushort WM_DESTROY = 2;

        public const ushort WM_SIZE = 5;

        public const ushort WM_NOTIFY = 78;

        public const ushort WM_SETFOCUS = 7;

        public const ushort WM_LBUTTONDOWN = 513;

        public const ushort WM_RBUTTONDOWN = 516;

        public const ushort WM_MOVE = 3;

        public const ushort WM_SETFONT = 48;

        public const ushort WM_GETFONT = 49;
    }
}
