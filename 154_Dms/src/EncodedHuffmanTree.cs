/// <summary>
/// Holds two HuffmanNode references, one named as the root, and has no methods.
/// </summary>
sealed class EncodedHuffmanTree
    {
        internal HuffmanNode CanonicalTreeNode;
        internal HuffmanNode CanonicalTreeRoot;
    }
