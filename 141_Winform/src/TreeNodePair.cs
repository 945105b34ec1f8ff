/// <summary>
/// Bundles two TreeNode references, First and Second, into one object.
/// </summary>
sealed class TreeNodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}
