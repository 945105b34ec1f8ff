/// <summary>
/// Left and Right hold the children; Value sits on leaf nodes.
/// </summary>
internal sealed class TreeNode {
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
