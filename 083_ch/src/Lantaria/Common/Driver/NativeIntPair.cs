/*
 * Holds two 32-bit integers that stay in declared order, First then Second, when marshaled.
 */
using System.Runtime.InteropServices;

namespace Lantaria.Common.Driver
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeIntPair
    {
        public int First;
        public int Second;
    }
}
