/*
 * Binary tree node holding a leaf flag, a ushort value and left and right child links.
 */
namespace Lantaria.Server.PostProcessing.DurationCounters
{
  internal sealed class TreeNode
  {
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
  }
}
