/*
 * Holds a growable integer list and a binary tree whose nodes carry a leaf flag and a 16-bit
 * value, with a separate current-node reference.
 */
using System;

internal class IntList 
{
    private int[] items; 
    private int count;   

    public int Count 
    {
        get { return this.count; }
    }

    public int this[int index] 
    {
        // Reads the backing array directly, so only indices below Count hold added values.
        get { return this.items[index]; }
    }

    public IntList() 
    { this.items = new int[16]; }

    public int Add(int value) 
    {
        // When full, the capacity doubles, for example from 16 to 32, and the existing Count
        // values are copied over.
        if (this.count == this.items.Length) 
        {
            int[] grown = new int[this.count * 2];
            Array.Copy(this.items, 0, grown, 0, this.count);
            this.items = grown;
        }

        this.items[this.count] = value;

        // Returns the index the value was stored at, then advances Count.
        return this.count++;
    }

    public int[] ToArray() 
    {
        int[] result = new int[this.count];
        Array.Copy(this.items, 0, result, 0, this.count);
        return result;
    }
}

internal sealed class TreeNode 
{
    internal bool IsLeaf;
    internal ushort Value;

    internal TreeNode Left;
    internal TreeNode Right;
}

internal sealed class Tree 
{
    internal TreeNode Root;
    internal TreeNode Current;
}
