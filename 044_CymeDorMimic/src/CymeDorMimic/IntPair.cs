/*
 * Holds two integers as a mutable value type, copied on assignment.
 */
using System.Windows.Forms;

namespace CymeDorMimic
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
