/*
 * Binary tree node with a leaf flag, ushort value and two child links.
 */
namespace Lantaria.Configurator.Belrevia.External
{
	internal sealed class TreeNode
	{
		internal bool IsLeaf;

		internal ushort Value;

		internal TreeNode Left;

		internal TreeNode Right;
	}
}
