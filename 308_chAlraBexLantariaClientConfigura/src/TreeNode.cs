/// <summary>
/// Tree node holding a leaf flag, a ushort symbol and two child links.
/// </summary>
internal sealed class TreeNode
{
    public TreeNode()
    {
    }

    internal bool IsLeaf;

    internal ushort Symbol;

    internal TreeNode Left;

    internal TreeNode Right;
}
