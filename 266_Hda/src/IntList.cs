/// <summary>
/// Growable list of ints backed by an array that starts with 16 slots and doubles when full.
/// </summary>
internal class IntList {
    private int[] items;
    private int count;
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
    public IntList() {
        items = new int[16];
    }
    public int Add(int value) {
        if (count == items.Length) {
            // Adding the 17th value grows 16 slots to 32 and copies the existing values over.
            int[] c = new int[count * 2];
            System.Array.Copy(items, 0, c, 0, count);
            items = c;
        }
        items[count] = value;
        // Returns the index the value was stored at.
        return count++;
    }
    public int[] ToArray() {
        // The result is trimmed to Count, leaving out unused capacity.
        int[] c = new int[count];
        System.Array.Copy(items, 0, c, 0, count);
        return c;
    }
}
