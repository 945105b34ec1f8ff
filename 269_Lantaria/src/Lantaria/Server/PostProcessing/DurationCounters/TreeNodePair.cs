/*
 * Groups two tree node references, First and Second, in one object.
 */
namespace Lantaria.Server.PostProcessing.DurationCounters
{
  internal sealed class TreeNodePair
  {
    internal TreeNode First;
    internal TreeNode Second;
  }
}
