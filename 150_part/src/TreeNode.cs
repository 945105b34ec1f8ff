/// <summary>
/// Binary tree node; Value is kept alongside IsLeaf.
/// </summary>
internal sealed class TreeNode
{
  internal bool IsLeaf;
  internal ushort Value;
  internal TreeNode Left;
  internal TreeNode Right;
}
