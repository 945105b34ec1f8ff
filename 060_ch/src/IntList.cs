using System;

internal class IntList
{
    /// <summary>
    /// Backing store whose first count slots hold the values; it starts at 16 slots.
    /// </summary>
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

    /// <summary>
    /// Returns the index where the value was stored, so the first Add returns 0 and the seventeenth
    /// returns 16.
    /// </summary>
    public int Add(int value)
    {
        if (count == items.Length)
        {
            // When full, capacity doubles, e.g. from 16 to 32, and the used slots are copied over.
            int[] d = new int[count * 2];
            Array.Copy(items, 0, d, 0, count);
            items = d;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray()
    {
        // Copies only the used slots, so spare capacity is left out.
        int[] d = new int[count];
        Array.Copy(items, 0, d, 0, count);
        return d;
    }
}

internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;
}

internal sealed class Tree
{
    internal TreeNode Root;
    internal TreeNode Current;
}
