/*
 * A tree node with left and right links, a leaf flag and a 16-bit value.
 */
using System;

internal sealed class BinaryNode
{
    internal BinaryNode Left;

    internal Boolean IsLeaf;

    internal UInt16 Value;

    internal BinaryNode Right;
}
