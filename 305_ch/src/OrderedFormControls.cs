#pragma warning disable

using System;

/// <summary>
/// A growable list of integers.
/// </summary>
internal class IntegerList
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
            // The index is checked only against the array length, so positions from Count up to
            // the capacity return zero or stale values instead of throwing.
            return items[index];
        }
    }

    public IntegerList()
    {
        items = new int[16];
    }

    /// <summary>
    /// Appends a value, doubling the storage when it is full, and returns the
    /// position of the new value.
    /// </summary>
    public int Add(int value)
    {
        // Growth only runs when every slot is used, so the array doubles from 16 to 32, 64 and so
        // on. Count stays below 2^30 before count * 2 overflows.
        if (count == items.Length)
        {
            int[] grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }

    /// <summary>
    /// Returns a copy of the values held so far.
    /// </summary>
    public int[] ToArray()
    {
        int[] copy = new int[count];
        // Only the first count slots are copied, so spare capacity never reaches the caller.
        Array.Copy(items, 0, copy, 0, count);
        return copy;
    }
}

internal sealed class LinkedNode
{
    internal bool Flag;
    internal ushort Value;
    internal LinkedNode First;
    internal LinkedNode Second;

    public LinkedNode()
    {
    }
}

internal sealed class LinkedNodePair
{
    internal LinkedNode Head;
    internal LinkedNode Tail;

    public LinkedNodePair()
    {
    }
}
