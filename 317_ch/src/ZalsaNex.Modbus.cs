/*
 * Keeps a growable list of ints in an array that doubles when full, and defines binary tree nodes
 * that carry a leaf flag, a ushort value and two child links, plus a holder for two nodes.
 */
using System;
using System.Runtime.CompilerServices;

internal class IntList
{
    private int[] items;

    private int count;

    public int Count => count;

    [IndexerName("Item")]
    public int this[int index] => items[index];

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            // The capacity starts at 16, so doubling always grows it, for example from 16 to 32.
            int[] array = new int[count * 2];
            Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Returns the new item's index, then increments: the first Add returns 0.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
internal sealed class TreeNode
{
    internal bool IsLeaf;

    internal ushort Value;

    internal TreeNode Left;

    internal TreeNode Right;
}
internal sealed class NodePair
{
    internal TreeNode First;

    internal TreeNode Second;
}
