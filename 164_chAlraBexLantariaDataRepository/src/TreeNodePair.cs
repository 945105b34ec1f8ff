/// <summary>
/// Holds two TreeNode references, First and Second, together as one object.
/// </summary>
internal sealed class TreeNodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}
