/// <summary>
/// A binary tree node with a leaf flag, a ushort symbol and two child links.
/// </summary>
internal sealed class TreeNode
{
	internal bool IsLeaf;

	internal ushort Symbol;

	internal TreeNode Left;

	internal TreeNode Right;
}
