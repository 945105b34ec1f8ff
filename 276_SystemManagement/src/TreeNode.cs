/// <summary>
/// Binary tree node with a leaf flag, ushort symbol and two child links.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;

    internal ushort Symbol;

    internal TreeNode Left;

    internal TreeNode Right;

    public TreeNode()
    {
    }
}
