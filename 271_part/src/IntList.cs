/*
 * Appends ints to an array that doubles in size whenever it fills, and hands back copies cut to
 * the used length. Beside it are plain holders for binary tree nodes, whose leaves carry a ushort
 * value, and for pairs of such nodes.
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

    public int Add(int item)
    {
        if (count == items.Length)
        {
            // A full array of 16 grows to 32, and only the used slots are copied over.
            int[] array = new int[count * 2];
            Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = item;
        // Returns the slot the item went into, which is the count before the increment.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}

internal sealed class BitTreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal BitTreeNode Left;
    internal BitTreeNode Right;
}

internal sealed class BitTreeNodePair
{
    internal BitTreeNode First;
    internal BitTreeNode Second;
}
