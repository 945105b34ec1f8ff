/*
 * Holds two ints in a fixed field order.
 */
using System.Runtime.InteropServices;

namespace Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Sequential layout keeps First before Second when marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
