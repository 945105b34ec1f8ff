internal sealed class TreeNode
{
	/// <summary>
	/// When IsLeaf is set, Symbol carries the value; otherwise Left and Right hold the children.
	/// </summary>
	internal bool IsLeaf;

	internal ushort Symbol;

	internal TreeNode Left;

	internal TreeNode Right;
}
