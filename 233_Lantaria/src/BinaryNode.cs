/*
 * Holds a 16-bit value, a flag, and links to two further nodes.
 */
using System.Diagnostics.CodeAnalysis;


internal sealed class BinaryNode
{
    internal bool Flag;

    internal ushort Value;

    internal BinaryNode Left;

    internal BinaryNode Right;
}
