/// <summary>
/// Binary tree node holding a leaf flag, a ushort value and two child links.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;

    public TreeNode()
    {
    }
}
