using System;
internal class IntList
{
    private int[] items;
    private int count;
    public int Count => count;
    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] => items[index];
    public IntList()
    {
        items = new int[16];
    }
    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Doubling keeps appends amortized constant; starting from 16 slots, capacity grows
            // 16, 32, 64, so the 17th Add copies 16 items once.
            int[] array = new int[count * 2];
            Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Returns the slot index the value was stored at, before incrementing.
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
    internal bool HasValue = false;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
internal sealed class Tree
{
    internal TreeNode Root;
    internal TreeNode Current;
    public Tree()
    {
    }
}
