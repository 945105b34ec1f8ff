/*
 * Groups two tree node references, First and Second, in one object.
 */
namespace Infralution.Licensing
{
    internal sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
