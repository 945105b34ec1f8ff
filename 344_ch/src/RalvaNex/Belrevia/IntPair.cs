/*
 * Holds two ints in a struct whose fields keep their declared order in memory.
 */
using Lantaria.Belrevia;
using Lantaria.Belrevia.Xnp;
using Lantaria.Winform;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RalvaNex.Belrevia
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct IntPair
    {
        /// <summary>
        /// Laid out before Second, at offset zero.
        /// </summary>
        public int First;
        public int Second;
    }
}
