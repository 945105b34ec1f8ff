/*
 * Holds two ints in declared order for marshaling to native memory.
 */
using System.Runtime.InteropServices;

namespace Lantaria.Client.Series.View.Helpers
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
