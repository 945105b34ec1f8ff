/// <summary>
/// Stores ints in an array that starts at 16 slots and doubles when full; Add returns the new
/// value's index, and ToArray copies only the first Count values.
/// </summary>
internal class IntList { private int[] items; private int count; public int Count { get { return count; } } [System.Runtime.CompilerServices.IndexerName("Item")]
            public int this[int index] { get { return items[index]; } } public IntList() { items = new int[16]; }  public int Add(int value) { if (count == items.Length) { int[] w = new int[count * 2]; System.Array.Copy(items, 0, w, 0, count); items = w; } items[count] = value; return count++; }  public int[] ToArray() { int[] w = new int[count]; System.Array.Copy(items, 0, w, 0, count); return w; } }
/// <summary>
/// Binary tree node with a leaf flag, a ushort payload and two child links.
/// </summary>
internal sealed class TreeNode { internal bool IsLeaf; internal ushort Value; internal TreeNode Left; internal TreeNode Right; }
/// <summary>
/// Holds the root node and a second node reference, Current.
/// </summary>
internal sealed class Tree { internal TreeNode Root; internal TreeNode Current; }
