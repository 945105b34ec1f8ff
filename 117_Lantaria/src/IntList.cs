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
            // Indexes past Count but below capacity return stale zeros, not an exception.
            return items[index];
        }
    }

    public IntList() {
        items = new int[16];
    }

    /// <summary>
    /// Doubles capacity when full, from 16 to 32 to 64; only the first count slots hold values.
    /// Returns the new item's index.
    /// </summary>
    public int Add(int value) {
        if (count == items.Length) {
            int[] a = new int[count * 2];
            System.Array.Copy(
                items, 0, a, 0, count);
            items = a;
        }

        items[count] = value;
        return count++;
    }

    public int[] ToArray() {
        int[] a = new int[count];
        System.Array.Copy(
            items, 0, a, 0, count);
        return a;
    }
}
