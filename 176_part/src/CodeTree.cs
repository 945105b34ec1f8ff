/*
 * A growable int list that doubles its buffer when full, plus field-only binary tree node and
 * node-pair classes whose leaves carry a ushort value.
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

    /// <summary>
    /// Stores the value and returns the index it landed at; a full buffer doubles first (16 to 32
    /// to 64), and since it starts at 16 it never doubles from zero.
    /// </summary>
    public int Add(int value)
    {
        if (count == items.Length)
        {
            int[] grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray()
    {
        // Copies only the first count entries, so spare capacity never appears in the result.
        int[] result = new int[count];
        Array.Copy(items, 0, result, 0, count);
        return result;
    }
}

internal sealed class CodeTreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal CodeTreeNode Left;
    internal CodeTreeNode Right;

    public CodeTreeNode()
    {
    }
}

internal sealed class CodeTreeNodePair
{
    internal CodeTreeNode First;
    internal CodeTreeNode Second;

    public CodeTreeNodePair()
    {
    }
}
