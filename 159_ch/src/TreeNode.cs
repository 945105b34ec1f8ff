/*
 * Binary tree node holding a ushort value, two child links and a leaf flag.
 */
#pragma warning disable 1591

internal sealed class TreeNode
{
    internal bool IsLeaf;

    internal ushort Value;

    internal TreeNode Left;

    internal TreeNode Right;
}
