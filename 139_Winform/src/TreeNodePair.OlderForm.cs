/// <summary>
/// Holds two tree node references, First and Second, together in one object.
/// </summary>
internal sealed class TreeNodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}
