/// <summary>
/// Value presumably matters only when IsLeaf is set; Left and Right stay null on leaves.
/// </summary>
internal sealed class TreeNode
{
	internal bool IsLeaf;

	internal ushort Value;

	internal TreeNode Left;

	internal TreeNode Right;
}
