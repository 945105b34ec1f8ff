/*
 * Mutable binary tree node with a leaf flag, a ushort value and two child links, all set directly
 * by callers.
 */
namespace Lantaria.Client.DataInterfaces.Winform.Devices.Searchs {
	internal sealed class TreeNode {
		internal bool IsLeaf;
		internal ushort Value;
		internal TreeNode Left;
		internal TreeNode Right;
		public TreeNode() {
		}
	}
}
