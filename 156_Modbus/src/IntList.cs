using System;
class IntList {
    private int[] items;
    private int count;
    public int Count {
        get { return count; }
    }
    /// <summary>
    /// Reads only check against capacity, so indexes from Count up to capacity return stale zeros.
    /// </summary>
    public int this[int index] {
        get { return items[index]; }
    }
    public IntList() {
        items = new int[16];
    }
    public int Add(int value) {
        if (count == items.Length) {
            // Capacity doubles when full, so 16 grows to 32, then 64.
            int[] a = new int[count * 2];
            Array.Copy(items, 0, a, 0, count);
            items = a;
        }
        items[count] = value;
        return count++;
    }
    public int[] ToArray() {
        var a = new int[count];
        Array.Copy(items, 0, a, 0, count);
        return a;
    }
}
