internal sealed class TreeNodePair
{
	/// <summary>
	/// Holds two tree nodes together.
	/// </summary>
	internal TreeNode First;

	internal TreeNode Second;
}
