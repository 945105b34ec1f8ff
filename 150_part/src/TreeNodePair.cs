/// <summary>
/// Holds two tree nodes together.
/// </summary>
internal sealed class TreeNodePair
{
  internal TreeNode First;
  internal TreeNode Second;
}
