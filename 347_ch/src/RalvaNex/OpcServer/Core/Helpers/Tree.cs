/*
 * Holds two TreeNode references, Root and Current, both null after construction.
 */
using RalvaNex.Common;

namespace RalvaNex.OpcServer.Core.Helpers
{
    internal sealed class Tree
    {
        internal TreeNode Root;
        internal TreeNode Current;

        public Tree()
        {
        }
    }
}
