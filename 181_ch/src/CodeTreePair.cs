/// <summary>
/// Groups two code tree node references together as First and Second.
/// </summary>
internal sealed class CodeTreePair
{
    internal CodeTreeNode First;
    internal CodeTreeNode Second;
}
