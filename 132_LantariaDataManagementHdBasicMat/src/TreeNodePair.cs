namespace Lantaria.DataManagement.Hd.BasicMath
{
    /// <summary>
    /// Holds two node references side by side.
    /// </summary>
    internal sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
