/*
 * Growable int list: Add appends and returns the new item's index, doubling storage when it is
 * full; ToArray copies out only the filled slots.
 */
using System;

internal class IntList {
    private int[] items;

    private int count;

    public int Count { get => count; }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] { get => items[index]; }

    public IntList() {
        items = new int[16];
    }

    public int Add(int value) {
        if (count == items.Length) {
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray() {
        int[] result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
