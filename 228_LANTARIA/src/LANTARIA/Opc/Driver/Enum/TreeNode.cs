/*
 * Binary tree node with a leaf flag, a ushort Symbol and Left/Right child links.
 */
namespace Lantaria.Opc.Driver.Enum
{
	internal sealed class TreeNode
	{
		internal bool IsLeaf;

		internal ushort Symbol;

		internal TreeNode Left;

		internal TreeNode Right;
	}
}
