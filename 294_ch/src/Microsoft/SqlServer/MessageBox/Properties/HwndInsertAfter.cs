/*
 * Named z-order values for the insert-after argument of Win32 SetWindowPos, stored as unsigned
 * constants.
 */
namespace Microsoft.SqlServer.MessageBox.Properties
{
    internal class HwndInsertAfter
    {
        public const uint HWND_TOP = 0u;

        public const uint HWND_BOTTOM = 1u;

        public const uint HWND_TOPMOST = 4294967295u;

        public const uint HWND_NOTOPMOST = 4294967294u;
    }
}
