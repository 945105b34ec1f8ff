/// <summary>
/// Stores ints in an array that starts at 16 slots and doubles when full; Add returns each value's
/// position, and ToArray copies out only the filled part. Also defines a binary tree node that is
/// either a leaf with a symbol or has two children, and a holder for two nodes.
/// </summary>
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

    [System.Runtime.CompilerServices.IndexerName("Item")]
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
        if (count == items.Length)
        {
            // Doubling keeps growth rare; the seventeenth Add grows 16 slots to 32.
            int[] destinationArray = new int[count * 2];
            System.Array.Copy(items, 0, destinationArray, 0, count);
            items = destinationArray;
        }
        items[count] = value;
        // Post-increment returns the slot just written, so the first Add returns 0.
        return count++;
    }

    public int[] ToArray()
    {
        int[] destinationArray = new int[count];
        System.Array.Copy(items, 0, destinationArray, 0, count);
        return destinationArray;
    }
}

internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;
}

internal sealed class TreeNodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
