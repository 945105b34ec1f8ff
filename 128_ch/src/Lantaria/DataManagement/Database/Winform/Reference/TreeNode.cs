namespace Lantaria.DataManagement.Database.Winform.Reference
{
    internal sealed class TreeNode
    {
        internal bool isLeaf;
        internal ushort code;

        internal TreeNode Left;

        internal TreeNode Right;

    }

    /// <summary>
    /// Holds a root node plus a separate current-node reference.
    /// </summary>
    internal sealed class Tree
    {
        internal TreeNode Root;

        internal TreeNode Current;
    }
}
