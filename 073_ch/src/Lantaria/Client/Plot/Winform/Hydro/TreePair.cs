namespace Lantaria.Client.Plot.Winform.Hydro
{
  /// <summary>
  /// Holds two tree roots together; either may be null.
  /// </summary>
  internal sealed class TreePair
  {
    internal TreeNode First;
    internal TreeNode Second;
  }
}
