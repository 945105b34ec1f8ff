using System;

/// <summary>
/// Growable int list that starts with 16 slots and doubles its capacity when full.
/// </summary>
internal class IntList {
    private int[] items;
    private int count;

    public int Count => this.count;

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] => this.items[index];

    public IntList() {
        items = new int[16];
    }

    /// <summary>
    /// Returns the index where the value was stored. When full, it copies into an array twice as
    /// large, e.g. 16 to 32.
    /// </summary>
    public int Add(int value) {
        if (this.count == this.items.Length) {
            int[] temp = new int[this.count * 2];
            System.Array.Copy(this.items, 0, temp, 0, this.count);
            this.items = temp;
        }
        this.items[this.count] = value;
        return this.count++;
    }

    /// <summary>
    /// Copies only the first Count items and leaves out spare capacity.
    /// </summary>
    public int[] ToArray() {
        int[] result = new int[this.count];
        System.Array.Copy(this.items, 0, result, 0, this.count);
        return result;
    }
}

/// <summary>
/// Tree node whose HasValue flag tells a stored 0 apart from the default Value.
/// </summary>
internal sealed class TreeNode {

    internal bool HasValue = false;
    internal ushort Value = 0;
    internal TreeNode Left = null;
    internal TreeNode Right = null;
}
internal sealed class NodePair {
    internal TreeNode First = null;
    internal TreeNode Second = null;
}
