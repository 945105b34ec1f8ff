namespace LantariaCommonV2.Security.Cryptography
{
    internal sealed class TreeNode
    {
        /// <summary>
        /// A node starts as an internal node until IsLeaf is set.
        /// </summary>
        internal bool IsLeaf = false;

        internal ushort Value;

        internal TreeNode Left;

        internal TreeNode Right;
    }
}
