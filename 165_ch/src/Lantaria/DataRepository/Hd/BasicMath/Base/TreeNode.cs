
/*
 * Mutable binary node holding a leaf flag, a ushort value and two child links.
 */
namespace Lantaria.DataRepository.Hd.BasicMath.Base
{
    internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;
    }
}
