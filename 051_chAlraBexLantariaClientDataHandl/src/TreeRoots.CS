sealed class TreeRoots
{
  internal  TreeNode first;
  internal  TreeNode second;
}
