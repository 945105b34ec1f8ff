namespace LantariaCommonV2.Security.Cryptography
{
    internal sealed class TreeNodePair
    {
        /// <summary>
        /// Holds two independent tree roots; either field may be null.
        /// </summary>
        internal TreeNode First;

        internal TreeNode Second;
    }
}
