internal sealed class TreeNode
{
    /// <summary>
    /// Every field starts at its default: not a leaf, symbol 0, no children.
    /// </summary>
    internal bool IsLeaf;

    internal ushort Symbol;

    internal TreeNode Left;

    internal TreeNode Right;
}
