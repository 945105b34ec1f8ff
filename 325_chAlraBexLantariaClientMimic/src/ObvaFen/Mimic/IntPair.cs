/*
 * Holds two integers together as one mutable value type; copies are independent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Lantaria;

namespace ObvaFen.Mimic
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
