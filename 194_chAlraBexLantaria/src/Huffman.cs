/*
 * Holds a growable int list and plain binary tree node records; the list doubles its array when
 * full, while the node classes only carry fields.
 */
using System;

class IntList
{
    int[] item;
	int number;
    public int Count
    {
        get { return number; }
    }
    [System.Runtime.CompilerServices.IndexerName("Chars")]
    public int this[int index]
    {
        get
        {
            return item[index];
        }
    }
    public IntList()
    {
        item = new int[16];
    }

    public int Add(int value)
    {
        // When full, the array doubles, e.g. 16 to 32, keeping existing items; Add returns the new
        // item's index.
        if (number == item.Length)
        {
            int[] newItem = new int[number * 2];
            Array.Copy(item, 0, newItem, 0, number);
            item = newItem;
        }
        item[number] = value;
        return number++;
    }
    public int[] ToArray()
    {
        // Copies only the first Count items, not spare capacity.
        int[] value = new int[number];
        Array.Copy(item, 0, value, 0, number);
        return value;
    }
}
internal sealed class HuffmanNode
{
    internal bool isLeaf;
    internal ushort code;
    internal HuffmanNode left;
    internal HuffmanNode right;
}
internal sealed class HuffmanRoots
{
    internal HuffmanNode headRoot;
    internal HuffmanNode tailRoot;
}
