/// <summary>
/// Symbol only carries meaning when IsLeaf is set.
/// </summary>
internal sealed class TreeNode {
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;
}
