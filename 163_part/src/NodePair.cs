internal sealed class NodePair
{
	/// <summary>
	/// Holds two tree nodes together as one unit.
	/// </summary>
	internal TreeNode First;
	internal TreeNode Second;
}
