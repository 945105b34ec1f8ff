/*
 * A binary tree node holding a flag, a count that starts at zero, and links to two child nodes.
 */
using System;

namespace Lantaria.Dms.Xnp
{
    internal sealed class BinaryNode
    {
        internal Boolean Flag;
        internal ushort Quantity = 0;   // Quantity at this position
        internal BinaryNode Left;
        internal BinaryNode Right;
    }
}
