/// <summary>
/// Holds both ends of a leaf list so appending can use the tail without walking from the head.
/// </summary>
internal sealed class TrieLeafList {

	/// <summary>
	/// The LeavesListHead value.
	/// </summary>
	internal TrieNode LeavesListHead;

	/// <summary>
	/// The LeavesListTail value.
	/// </summary>
	internal TrieNode LeavesListTail;
}
