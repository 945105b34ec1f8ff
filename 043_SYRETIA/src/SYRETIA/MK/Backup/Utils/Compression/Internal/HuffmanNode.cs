namespace SYRETIA.MK.Backup.Utils.Compression.Internal;

/// <summary>
/// This class represents a node in a Huffman tree
/// </summary>
internal sealed class HuffmanNode
{
    /// <summary> true when this node is a leaf </summary>
    internal bool IsLeaf;

    /// <summary> The frequency count of this node </summary>
    internal ushort Frequency;

    /// <summary> The left child </summary>
    internal HuffmanNode Left;

    /// <summary> the right child </summary>
    internal HuffmanNode Right;
}
