/// <summary>
/// Holds the roots of two separate TreeNode trees side by side.
/// </summary>
internal sealed class TreePair
{
    internal TreeNode FirstRoot;
    internal TreeNode SecondRoot;

    public TreePair()
    {
    }
}
