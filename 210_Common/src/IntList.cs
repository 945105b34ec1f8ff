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
            // Only checks against capacity, so an index from Count up to capacity reads 0 instead
            // of throwing.
            return items[index];
        }
    }
    public IntList() {
        items = new int[16];
    }
    public int Add(int value) {
        if (count == items.Length) {
            // Capacity starts at 16 and doubles when full (16, 32, 64), so it never reaches zero.
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        // Returns the position the value was stored at, then counts it.
        return count++;
    }
    public int[] ToArray() {
        int[] result = new int[count];
        // Copies only the first Count values into a new array.
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
