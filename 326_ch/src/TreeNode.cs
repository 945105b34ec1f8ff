/// <summary>
/// Binary tree node with a ushort Symbol, an IsLeaf flag and Left and Right children.
/// </summary>
internal sealed class TreeNode {
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;

    public TreeNode () {}
}
