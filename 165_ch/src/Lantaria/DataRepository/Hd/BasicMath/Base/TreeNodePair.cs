
/*
 * Holds two TreeNode references in fields that callers set directly.
 */
namespace Lantaria.DataRepository.Hd.BasicMath.Base
{
    internal sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
