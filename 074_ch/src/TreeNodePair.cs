/*
 * Holds two TreeNode references, First and Second, together as one object.
 */
using Arction.WinForms.Charting;

sealed class TreeNodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
