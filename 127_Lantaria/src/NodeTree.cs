internal sealed class NodeTree
{
	/// <summary>
	/// Current starts null and is set separately from Root.
	/// </summary>
	internal TreeNode Root;

	internal TreeNode Current;
}
