/*
 * Defines simple binary-tree nodes, each holding a leaf flag, a 16-bit value and left and right
 * child links, plus a type that pairs two nodes.
 */
namespace LANTARIA.OpcUa.DataServer
{
	public partial class DataServiceInterface
	{
		internal sealed class TreeNode
		{
			internal bool IsLeaf;

			internal ushort Value;

			internal DataServiceInterface.TreeNode Left;

			internal DataServiceInterface.TreeNode Right;
		}

		internal sealed class NodePair
		{
			internal DataServiceInterface.TreeNode First;

			internal DataServiceInterface.TreeNode Second;
		}
	}
}
