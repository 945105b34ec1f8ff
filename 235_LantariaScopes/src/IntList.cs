/*
 * Growable int list over an array that starts with 16 slots; Add appends and returns the new
 * value's index, and ToArray copies out only the filled prefix.
 */
using System;

class IntList
{
    private int[] items;

    public int Count {
        get { return count; }
    }

    private int count;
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
        if (count == items.Length) {
            int[]old = items;
            // Capacity doubles when full, so the 17th Add grows 16 slots to 32.
            int[] e = new int[count * 2];
            System.Array.Copy(old, 0, e, 0, count);
            items = e;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray() {
        int[]e = new int[count];
        System.Array.Copy(items, 0, e, 0, count);
        return e;
    }
}
