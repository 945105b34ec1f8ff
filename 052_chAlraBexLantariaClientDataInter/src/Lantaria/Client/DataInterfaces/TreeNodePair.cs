/*
 * Holds two TreeNode references together as First and Second.
 */
namespace Lantaria.Client.DataInterfaces
{
    internal sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
