/// <summary>
/// Holds two TreeNode roots, named First and Second.
/// </summary>
internal sealed class TreeRoots
{
    internal TreeNode First;

    internal TreeNode Second;
}
