sealed class TreeNode
{
  internal bool isLeaf;
  internal ushort symbol;
  internal TreeNode left;
  internal TreeNode right;
}
