/*
 * Pairs an integer Id with an integer DeviceAddress.
 */
using System.Runtime.InteropServices;

namespace CymeDor.Vision
{
    /// <summary>
    /// Sequential layout keeps the fields in declaration order: Id first, then DeviceAddress.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ModuleInfo
    {
        public int Id;
        public int DeviceAddress;
    };
}
