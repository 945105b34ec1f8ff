/*
 * A growable int list whose backing array doubles when full, plus plain tree node and node-pair
 * holders, each node having a leaf flag, a ushort value and two child links.
 */
using System;

internal class IntList
{
    int[] items;
    int count;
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
            return items[index];
        }
    }

    public IntList()
    {
        items = new int[16];
    }
    public int Add(int value)
    {
        // When full, capacity doubles (16, 32, 64…), keeping the first count items.
        if (count == items.Length)
        {
            int[] newItems = new int[count * 2];
            Array.Copy(items, 0, newItems, 0, count);
            items = newItems;
        }
        items[count] = value;
        // Returns the slot index the value went into, then increments count.
        return count++;
    }
    public int[] ToArray()
    {
        // Result length equals Count, not the backing capacity.
        int[] newItems = new int[count];
        Array.Copy(items, 0, newItems, 0, count);
        return newItems;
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
