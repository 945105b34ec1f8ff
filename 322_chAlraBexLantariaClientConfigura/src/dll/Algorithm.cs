/*
 * Holds a growable integer list and two plain holder types, one for binary tree nodes and one for
 * pairs of them.
 */
using System;
namespace dll {
class IntList {
private int[] items;
private int count;
public int Count {
get { return count; }
}[System.Runtime.CompilerServices.IndexerName("Item")]
public int this[int index] {
get { return items[index]; }
}public IntList () {
items = new int[16];
}public int Add (int value) {
// When the array is full its capacity doubles, so the 17th add grows 16 slots to 32.
if(count == items.Length) {
int[] b = new int[count * 2];
Array.Copy(items, 0, b, 0, count);
items = b;
}items[count] = value;
// Returns the index where the value was stored.
return count++;
}public int[] ToArray () {
// Copies only the used slots, not spare capacity.
int[] b = new int[count];
Array.Copy(items, 0, b, 0, count);
return b;
}
}

internal sealed class TreeNode {
internal bool Flag;
internal ushort Value;
internal TreeNode Left;
internal TreeNode Right;
}

internal sealed class NodePair {
internal TreeNode First;
internal TreeNode Second;


}

}
