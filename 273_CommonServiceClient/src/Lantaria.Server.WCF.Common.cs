internal class IntList
{
    private int[] items;
    private int count;
    public int Count
    {
        get
        {
            return count;
        }
    }
    public int this[int index]
    {
        get
        {
            // Only the first Count slots hold added values; an index from Count up to the buffer
            // length reads a zero slot instead of throwing.
            return items[index];
        }
    }
    public IntList()
    {
        items = new int[16];
    }
    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Doubling keeps appends amortised constant: the 16-slot buffer grows to 32, then 64.
            int[] a = new int[count * 2];
            System.Array.Copy(items, 0, a, 0, count);
            items = a;
        }
        items[count] = value;
        // Returns the position just written, so the first Add returns 0.
        return count++;
    }
    public int[] ToArray()
    {
        // Copies only the Count used slots, leaving out spare capacity.
        int[] a = new int[count];
        System.Array.Copy(items, 0, a, 0, count);
        return a;
    }
}

internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;
}

internal sealed class TreeNodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
