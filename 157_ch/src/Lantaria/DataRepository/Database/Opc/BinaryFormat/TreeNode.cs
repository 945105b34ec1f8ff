/*
 * Binary tree node with a leaf flag, a ushort value, and left and right children.
 */
namespace Lantaria.DataRepository.Database.Opc.BinaryFormat
{
    internal sealed class TreeNode
    {
        internal bool IsLeaf;

        internal ushort Value;

        internal TreeNode Left;

        internal TreeNode Right;
    }
}
