/// <summary>
/// Binary tree node with Left and Right children, an IsLeaf flag and a ushort Value.
/// </summary>
internal sealed class TreeNode {
internal bool IsLeaf;
internal ushort Value;
internal TreeNode Left;
internal TreeNode Right;
}
