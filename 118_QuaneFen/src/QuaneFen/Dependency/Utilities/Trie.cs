namespace QuaneFen.Dependency.Utilities
{
    sealed class Trie
    {
        /// <summary>
        /// Marks that the path ending at this node forms a complete word.
        /// </summary>
        internal bool Word;
        internal ushort Character;
        /// <summary>
        /// Branches for characters less or greater than Character.
        /// </summary>
        internal Trie Less;
        internal Trie More;
    }
}
