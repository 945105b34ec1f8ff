internal class IntList {
    private int[] items;
    private int count;

    public int Count {
        get {
            return count;
        }
    }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] {
        get {
            return items[index];
        }
    }

    public IntList() {
        items = new int[16];
    }

    /// <summary>
    /// Returns the index the value was stored at, so the first add returns 0. When full, capacity
    /// doubles, 16 to 32 to 64.
    /// </summary>
    public int Add(int value) {
        if (count == items.Length) {
            int[] b = new int[count * 2];
            System.Array.Copy(items, 0, b, 0, count);
            items = b;
        }

        items[count] = value;
        return count++;
    }

    /// <summary>
    /// Copies only the first count slots, so an empty list gives a zero-length array.
    /// </summary>
    public int[] ToArray() {
        int[] b = new int[count];
        System.Array.Copy(items, 0, b, 0, count);
        return b;
    }
}
