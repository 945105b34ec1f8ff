/// <summary>
/// A growable int list that doubles its backing array when full, plus a binary tree whose nodes
/// carry a leaf flag and a ushort value, and a tree holding a root and a separate current-node
/// reference.
/// </summary>
internal class IntList {
    private int[] items;
    private int count;
    public int Count {
        get {
            return count;
        }
    }
    public int this[int index] {
        get {
            return items[index];
        }
    }
    public IntList() {
        items = new int[16];
    }
    /// <summary>
    /// Returns the index the value was stored at; with a starting capacity of 16, the 17th Add
    /// copies into a 32-slot array.
    /// </summary>
    public int Add(int value) {
        if (count == items.Length) {
            int[] c = new int[count * 2];
            System.Array.Copy(items, 0, c, 0, count);
            items = c;
        }
        items[count] = value;
        return count++;
    }
    /// <summary>
    /// Returns a copy trimmed to Count, so later Adds leave it unchanged.
    /// </summary>
    public int[] ToArray() {
        int[] c = new int[count];
        System.Array.Copy(items, 0, c, 0, count);
        return c;
    }
}
internal sealed class TreeNode {
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
    public TreeNode() {
    }
}
internal sealed class Tree {
    internal TreeNode Root;
    internal TreeNode Current;
    public Tree() {
    }
}
