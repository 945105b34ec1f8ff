/// <summary>
/// Stores integers in an array that doubles when full, and defines plain binary tree nodes, leaf or
/// inner, plus a holder for two nodes.
/// </summary>
internal class IntList
{
    int[] items;
    int count;
    public int Count
    {
        get { return count; }
    }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index]
    {
        get { return items[index]; }
    }

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Doubling keeps appends cheap on average: the 17th value grows capacity from 16 to
            // 32.
            int[] newItems = new int[count * 2];
            System.Array.Copy(items, 0, newItems, 0, count);
            items = newItems;
        }
        items[count] = value;
        // Returns the index the value was stored at, then advances the count.
        return count++;
    }

    public int[] ToArray()
    {
        int[] target = new int[count];
        System.Array.Copy(items, 0, target, 0, count);
        return target;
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
