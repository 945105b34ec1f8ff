/*
 * Pairs a tree's root node with a node marking the current position.
 */
namespace Lantaria.Wpf
{
    internal sealed class NodePair
    {
        internal TreeNode Root;
        internal TreeNode Current;
    }
}
