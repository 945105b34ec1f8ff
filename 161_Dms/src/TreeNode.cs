/// <summary>
/// Value is meaningful only when IsLeaf is set; otherwise Left and Right carry the branches.
/// </summary>
internal sealed class TreeNode
{
	internal bool IsLeaf;

	internal ushort Value;

	internal TreeNode Left;

	internal TreeNode Right;
}
