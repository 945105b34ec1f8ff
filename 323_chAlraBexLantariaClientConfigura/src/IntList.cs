/// <summary>
/// A growable int array that doubles when full, plus binary tree nodes whose leaves carry a ushort
/// symbol, and a holder that pairs two nodes.
/// </summary>
internal class IntList {
int[] items;
int count;
public int Count { get { return count; } }
[System.Runtime.CompilerServices.IndexerName("Item")]
public int this[int index] { get { return items[index]; }}
public IntList() { items = new int[16]; }
public int Add(int value) {
if (count == items.Length) {
// Doubling keeps adds cheap on average; when all 16 starting slots are full, storage grows to 32.
int[] e = new int[count * 2];
System.Array.Copy(items, 0, e, 0, count);
items = e;
}
items[count] = value;
// Returns the new value's index, then advances count.
return count++;
}
public int[] ToArray() {
int[] e = new int[count];
System.Array.Copy(items, 0, e, 0, count);
return e;
}
}
internal sealed class TreeNode {
internal bool IsLeaf;
internal ushort Symbol;
internal TreeNode Left;
internal TreeNode Right;
}
internal sealed class NodePair {
internal TreeNode First;
internal TreeNode Second;}
