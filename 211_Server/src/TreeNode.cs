/// <summary>
/// Binary tree node holding two child links, a leaf flag and a ushort value.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;

    internal TreeNode Left;
    internal TreeNode Right;
}
