/*
 * Holds two tree node references, First and Second, with no other behaviour.
 */
using System.Security;
internal sealed class TreeNodePair
{
    internal TreeNode First;

    internal TreeNode Second;

    public TreeNodePair()
    {
    }
}
