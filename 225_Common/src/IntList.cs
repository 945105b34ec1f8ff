/// <summary>
/// Append-only growable int list over an array starting at 16 slots; Add returns each item's index,
/// and ToArray copies only the used part.
/// </summary>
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
    public int Add(int value) {
        // A full array doubles: the 17th Add copies 16 items into 32 slots.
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
