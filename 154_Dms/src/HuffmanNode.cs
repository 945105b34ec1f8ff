/// <summary>
/// A binary tree node with a 16-bit value, a leaf flag and left and right children.
/// </summary>
sealed class HuffmanNode
    {
        internal ushort Value;
        internal bool IsLeaf;
        internal HuffmanNode Left, Right;
    }
