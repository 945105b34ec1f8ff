internal class IntList {
    private int[] items;
    private int count;
    public int Count {
        get { return count; }
    }
    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] {
        // The index must be below Count; positions past Count that are still within capacity do
        // not throw.
        get { return items[index]; }
    }
    public IntList() {
        items = new int[16];
    }
    /// <summary>
    /// Returns the position the value was stored at. Capacity starts at 16 and doubles when full,
    /// so it never reaches zero.
    /// </summary>
    public int Add(int value) {
        if (count == items.Length) {
            int[] a = new int[count * 2];
            System.Array.Copy(items, 0, a, 0, count);
            items = a;
        }
        items[count] = value;
        return count++;
    }
    public int[] ToArray() {
        int[] a = new int[count];
        System.Array.Copy(items, 0, a, 0, count);
        return a;
    }
}
