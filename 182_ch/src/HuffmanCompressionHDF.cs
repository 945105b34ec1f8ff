/*
 * A growable int list, plus node and paired-tree types for building binary trees whose leaves
 * carry a 16-bit value.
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

    public int Add(int value)
    {
        // When full, capacity doubles (16 to 32 to 64) and existing items are copied. Add returns
        // the index the value was stored at.
        if (count == items.Length)
        {
            int[] Temp = new int[count * 2];
            Array.Copy(items, 0, Temp, 0, count);
            items = Temp;
        }
        items[count] = value;
        return count++;
    }
    public int[] ToArray()
    {
        // The copy is trimmed to Count and is separate from the backing array.
        int[] Temp = new int[count];
        Array.Copy(items, 0, Temp, 0, count);
        return Temp;
    }
}

internal sealed class HuffmanNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal HuffmanNode Left;
    internal HuffmanNode Right;
}

internal sealed class HuffmanTreePair
{
    internal HuffmanNode FirstTree;
    internal HuffmanNode SecondTree;
}
