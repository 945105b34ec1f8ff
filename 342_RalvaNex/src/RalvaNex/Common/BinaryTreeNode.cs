namespace RalvaNex.Common
{
    /// <summary>
    /// Value is meaningful only when IsLeaf is set; otherwise Left and Right carry the structure.
    /// </summary>
    internal sealed class BinaryTreeNode
    {
        internal bool IsLeaf;

        internal ushort Value;

        internal BinaryTreeNode Left;

        internal BinaryTreeNode Right;
    }

}
