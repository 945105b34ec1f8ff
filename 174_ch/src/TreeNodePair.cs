/// <summary>
/// Holds two tree nodes together as First and Second.
/// </summary>
internal sealed class TreeNodePair {
	internal TreeNode First;

	internal TreeNode Second;
}
