namespace QuaneFen.Dependency.Utilities
{
    /// <summary>
    /// Holds two tries together; nothing here requires either to be set.
    /// </summary>
    sealed class TriePair
    {
        internal Trie First;
        internal Trie Second;
    }
}
