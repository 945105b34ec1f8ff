/// <summary>
/// Holds two TreeNode references together as First and Second.
/// </summary>
internal sealed class TreeNodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}
