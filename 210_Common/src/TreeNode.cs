internal sealed class TreeNode {
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;
    /// <summary>
    /// Fields start as false, 0 and null until set.
    /// </summary>
    public TreeNode() {
    }
}
