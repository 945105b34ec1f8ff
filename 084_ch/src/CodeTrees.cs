/// <summary>
/// Bundles two TreeNode roots; the empty constructor leaves both null.
/// </summary>
internal sealed class CodeTrees
{
    internal TreeNode LongCodeTree; // 长码树
    internal TreeNode ShortCodeTree; // 短码树

    public CodeTrees() { }
}
