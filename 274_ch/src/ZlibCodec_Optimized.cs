/*
 * Provides an append-only list of ints and two plain node types that link a binary tree whose
 * leaves can carry a ushort value.
 */
using System;

internal class IntList
{
    private int[] items;
    private int count;

    public int Count { get { return this.count; } }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] { get { return this.items[index]; } }

    public IntList()
    {
        this.items = new int[16];
    }

    public int Add(int value)
    {
        // When full, a new array of double the length is made and filled, so the seventeenth add
        // grows capacity from 16 to 32.
        if (this.count == this.items.Length)
        {
            int[] a = new int[this.count * 2];
            Array.Copy(this.items, 0, a, 0, this.count);
            this.items = a;
        }
        this.items[this.count] = value;
        // Returns the index just written, then advances count.
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] a = new int[this.count];
        Array.Copy(this.items, 0, a, 0, this.count);
        return a;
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
