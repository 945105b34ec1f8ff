namespace Lantaria.Client.Plot.Winform.Hydro
{
  /// <summary>
  /// Binary tree node; only the shown fields define it, with Value held as a 16-bit unsigned
  /// number.
  /// </summary>
  internal sealed class TreeNode
  {
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
  }
}
