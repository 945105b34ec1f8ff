namespace SYRETIA.MK.Backup.Utils.Compression.Internal;

/// <summary>
/// This class holds a pair of Huffman nodes
/// </summary>
internal sealed class HuffmanNodePair
{
    /// <summary> The first node </summary>
    internal HuffmanNode First;

    /// <summary> The second node </summary>
    internal HuffmanNode Second;
}
