/*
 * Two-integer point with fixed field order, for native interop.
 */
using System.Runtime.InteropServices;

namespace Lantaria.HostService.WCF.Server
{
    /// <summary>
    /// Sequential layout keeps X before Y in memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativePoint
    {
        public int X;
        public int Y; 
    }
}
