internal class IntList {
    private int[] items;
    private int count;

    public IntList() {
        items = new int[16];
    }

    public int Count {
        get {
            return count;
        }
    }

    public int this[int index] {
        get {
            return items[index];
        }
    }

    public int Add(int value) {
        if (count == items.Length) {
            // Capacity doubles when full, starting from 16, so it goes 16, 32, 64 and so on.
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        // Returns the position the value was stored at, which is the count before this append.
        return count++;
    }

    public int[] ToArray() {
        // Copies only the filled slots, never the unused capacity.
        int[] result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}

internal sealed class TreeNode {
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;
}

internal sealed class NodePair {
    internal TreeNode First;
    internal TreeNode Second;
}
