/*
 * Binary tree node holding a leaf flag, a 16-bit value and two child links.
 */
namespace Lantaria.Ogs
{
	internal sealed class TreeNode
	{
		internal bool IsLeaf;

		internal ushort Value;

		internal TreeNode Left;

		internal TreeNode Right;
	}
}
