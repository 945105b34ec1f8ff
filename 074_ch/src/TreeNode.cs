/*
 * Binary tree node holding an IsLeaf flag, a ushort Value and Left and Right children.
 */
using Arction.WinForms.Charting;

sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
