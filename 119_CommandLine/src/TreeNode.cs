internal sealed class TreeNode
{
	/// <summary>
	/// Marks a node with no children whose Value is meaningful.
	/// </summary>
	internal bool IsLeaf;

	internal ushort Value;

	internal TreeNode Left;

	internal TreeNode Right;
}
