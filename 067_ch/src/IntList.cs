/*
 * Append-only int list over an array that starts at 16 slots and doubles when full; ToArray
 * returns a copy trimmed to Count.
 */
using System;

internal class IntList {
    private int[] items;
    private int count;
    
    public int Count { get { return count; } }
    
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
            int[] e = new int[count * 2];
            Array.Copy(items, 0, e, 0, count);
            items = e;
        }
        items[count] = value;
        // Post-increment returns the slot just filled, so the first Add yields 0.
        return count++;
    }
    
    public int[] ToArray() {
        int[] e = new int[count];
        Array.Copy(items, 0, e, 0, count);
        return e;
    }
}
