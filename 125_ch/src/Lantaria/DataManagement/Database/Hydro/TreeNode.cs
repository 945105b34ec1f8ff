namespace Lantaria.DataManagement.Database.Hydro
{
    /// <summary>
    /// Binary tree node; Left and Right start null, Value zero, IsLeaf false.
    /// </summary>
    internal sealed class TreeNode
    {
        public TreeNode()
        {
        }

        internal bool IsLeaf;

        internal ushort Value;

        internal TreeNode Left;

        internal TreeNode Right;
    }
}
