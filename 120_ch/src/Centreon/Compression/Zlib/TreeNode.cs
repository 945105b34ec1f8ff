/*
 * Binary tree node: a flag, a 16-bit value and two child links.
 */
namespace Centreon.Compression.Zlib {
    internal sealed class TreeNode {
        internal bool Flag;

        internal ushort Value;

        internal TreeNode Left;
        internal TreeNode Right;
    }
}
