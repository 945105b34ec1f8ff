/*
 * Plain holder for two tree node references, with no logic of its own.
 */
namespace Centreon.Compression.Zlib {
    internal sealed class TreeNodePair {
        internal TreeNode First;

        internal TreeNode Second;
    }
}
