#pragma warning disable CS0618
namespace Brivoro.CeremonyMaster
{
    /// <summary>
    /// A node of a compact string-to-token lookup tree.
    /// </summary>
    sealed class TokenNode
    {
        /// <summary>
        /// Token is meaningful only when HasToken is set, since zero can be a valid token.
        /// </summary>
        internal bool HasToken;
        internal ushort Token;
        internal TokenNode Left;
        internal TokenNode Right;
    }

    /// <summary>
    /// Holds two node references together; neither is required to be non-null.
    /// </summary>
    internal sealed class TokenNodePair
    {
        internal TokenNode First;
        internal TokenNode Second;
    }
}
#pragma warning restore CS0618
