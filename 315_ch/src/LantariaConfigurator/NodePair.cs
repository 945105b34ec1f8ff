/*
 * Holds two tree nodes as a plain mutable pair whose fields are set and read directly.
 */
namespace LantariaConfigurator
{
    sealed class NodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
