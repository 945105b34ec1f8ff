/*
 * Holds two TreeNode references in mutable fields so code can pass or return both together.
 */
namespace Lantaria.Client.DataInterfaces.Winform.Devices.Searchs {
	internal sealed class TreeNodePair {
		internal TreeNode First;
		internal TreeNode Second;
		public TreeNodePair() {
		}
	}
}
