namespace Lantaria.DataManagement.Database.Hydro
{
    /// <summary>
    /// Holds two independent tree roots, both null until assigned.
    /// </summary>
    internal sealed class TreePair
    {
        public TreePair()
        {
        }

        internal TreeNode First;

        internal TreeNode Second;
    }
}
