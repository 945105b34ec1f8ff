/*
 * Binary tree node holding a leaf flag, a ushort symbol and two child links.
 */
using System.Security;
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
