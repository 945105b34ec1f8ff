/// <summary>
/// Binary tree node holding a leaf flag, ushort value and children.
/// </summary>
internal sealed class TreeNode
{
	internal bool IsLeaf;

	internal ushort Value;

	internal TreeNode Left;

	internal TreeNode Right;
}
