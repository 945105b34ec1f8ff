internal sealed class TreePair
{
    /// <summary>
    /// Both nodes stay null until assigned; nothing here links them.
    /// </summary>
    internal TreeNode First;

    internal TreeNode Second;
}
