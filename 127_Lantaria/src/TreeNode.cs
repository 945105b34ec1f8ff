internal sealed class TreeNode
{
	/// <summary>
	/// Value is meaningful alongside the leaf flag.
	/// </summary>
	internal bool IsLeaf;

	internal ushort Value;

	internal TreeNode Left;

	internal TreeNode Right;
}
