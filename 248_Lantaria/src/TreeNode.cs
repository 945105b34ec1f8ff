/// <summary>
/// Value holds only 0 to 65535; Left and Right stay null until assigned.
/// </summary>
internal sealed class TreeNode {
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
