/// <summary>
/// A growable int list that starts with 16 slots and doubles its array when full, followed by
/// simple tree node and tree holders whose nodes carry a leaf flag, a ushort symbol and two
/// children.
/// </summary>
internal class IntList {
    private int[] items;
    private int count;
    public int Count { get { return count; } }
    public int this[int index] { get { return items[index]; } }
    public IntList() { items = new int[16]; }
    public int Add(int value) {
        if (count == items.Length) {
            int[] n = new int[count * 2];
            System.Array.Copy(items, 0, n, 0, count);
            items = n;
        }
        items[count] = value;
        // Returns the index the value was stored at, then increments count, so the first Add
        // returns 0.
        return count++;
    }
    public int[] ToArray() {
        int[] n = new int[count];
        System.Array.Copy(items, 0, n, 0, count);
        return n;
    }
}
internal sealed class TreeNode {
    internal bool IsLeaf; internal ushort Symbol;
    internal TreeNode Left; internal TreeNode Right;
}
internal sealed class Tree {
    internal TreeNode Root; internal TreeNode Current;
}
