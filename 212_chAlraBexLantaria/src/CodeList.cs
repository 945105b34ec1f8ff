/*
 * Growable int list: Add stores a value and returns its index, doubling the backing array when
 * full, and ToArray copies out only the first Count elements.
 */
using System;

internal class CodeList
{
    private int[] items;

    private int count;

    public int Count => count;

    public int this[int index] => items[index];

    public CodeList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            int[] array = new int[count * 2];
            Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Post-increment returns the slot just written, so the first Add returns 0.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
