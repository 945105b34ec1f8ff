/*
 * Appends ints to an array that doubles when full and copies the used part out on request; two
 * small classes hold binary tree nodes with a leaf flag, a ushort value and two children, and a
 * pair of such nodes.
 */
using System;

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

    [System.Runtime.CompilerServices.IndexerName("Item")]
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
        // When full, capacity doubles, for example from 16 to 32, keeping all used slots.
        if (count == items.Length)
        {
            int[] dest = new int[count << 1];
            Array.Copy(items, 0, dest, 0, count);
            items = dest;
        }
        items[count] = value;
        // Returns the index the value landed at, then advances count.
        return count++;
    }

    public int[] ToArray()
    {
        // Sized to count, so unused capacity is left out.
        int[] dest = new int[count];
        Array.Copy(items, 0, dest, 0, count);
        return dest;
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
