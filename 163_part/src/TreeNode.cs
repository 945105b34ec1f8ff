internal sealed class TreeNode
{
	/// <summary>
	/// Marks a node as a leaf; Value applies to leaves.
	/// </summary>
	internal bool IsLeaf;
	internal ushort Value;
	internal TreeNode Left;
	internal TreeNode Right;
}
