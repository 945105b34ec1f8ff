/*
 * Stores ints in an array that starts with 16 slots and doubles when full; Add returns each
 * value's index, and ToArray copies out only the filled slots.
 */
using System;
internal class IntList {
    private int[] items;

    private int count;

    public int Count => count;

    [System.Runtime.CompilerServices.IndexerName ("Item")]
    public int this[int index] => items[index];

    public IntList () {
        items = new int[16];
    }

    public int Add (int value) {
        if (count == items.Length) {
            int[] c = new int[count * 2];
            Array.Copy (items, c, count);
            items = c;
        }
        items[count] = value;

        // The post-increment returns the slot just written before advancing count, so the first
        // Add returns 0.
        return count++;
    }

    public int[] ToArray () {
        int[] c = new int[count];
        Array.Copy (items, c, count);

        return c;
    }
}
