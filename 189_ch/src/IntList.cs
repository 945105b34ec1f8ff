/*
 * A growable int list that doubles its backing array when full, plus field-only tree nodes and
 * node pairs for building binary trees whose leaves carry a symbol.
 */
using System;
using System.IO.Compression;

internal class IntList {
    private int[] items;
    private int count;

    public int Count {
        get { return count; }
    }

    public int this[int index] {
        get { return items[index]; }
    }

    public IntList() {
        items = new int[16];
    }

    /// <summary>
    /// Returns the index the value was stored at; capacity starts at 16, so the 17th add grows the
    /// array to 32.
    /// </summary>
    public int Add(int value) {
        if (count == items.Length) {
            int[] grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray() {
        int[] result = new int[count];
        Array.Copy(items, 0, result, 0, count);
        return result;
    }
}

internal sealed class TreeNode {
    internal bool IsLeaf;
    internal ushort Symbol;

    internal TreeNode Left;
    internal TreeNode Right;

    public TreeNode() {
    }
}

internal sealed class NodePair {
    internal TreeNode First;
    internal TreeNode Second;

    public NodePair() {
    }
}
