/// <summary>
/// Holds the roots of two separate TreeNode trees together as one object.
/// </summary>
internal sealed class TreePair
{
    internal TreeNode FirstRoot;
    internal TreeNode SecondRoot;
}
