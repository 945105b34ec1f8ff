/*
 * Holds two integers as one value type with a fixed field order.
 */
using System.Runtime.InteropServices;
using Lantaria.DataRepository;

namespace Lantaria.EventViewer.Core
{
    /// <summary>
    /// Sequential layout places First before Second in memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct IntPair
    {

        public int First;
        public int Second;
    }
}
