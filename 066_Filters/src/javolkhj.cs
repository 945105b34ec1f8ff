/*
 * A growable int list whose backing array doubles when full, along with plain holders for binary
 * tree nodes that carry a leaf flag and a ushort value, and for pairs of such nodes.
 */
using System;

internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get { return count; }
    }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index]
    {
        get { return items[index]; }
    }

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Capacity starts at 16, so count is never zero here; growth runs 16, 32, 64.
            int[] larger = new int[count * 2];
            Array.Copy(items, 0, larger, 0, count);
            items = larger;
        }

        items[count] = value;
        // Returns the slot just written, then advances count.
        return count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[count];

        // Copies only the used prefix, so spare capacity is excluded.
        Array.Copy(items, 0, result, 0, count);

        return result;
    }
}

internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}

internal sealed class TreeNodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
