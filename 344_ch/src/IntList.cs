/*
 * Append-only growable int list that stores values in a doubling array, with ToArray returning a
 * trimmed copy.
 */
using System;

internal class IntList
{
    private int[] eComponents;
    private int iCount;

    public int Count { get => iCount; }
    public int this[int index] { get => eComponents[index]; }

    public IntList()
    {
        eComponents = new int[16];
    }

    public int Add(int value)
    {
        // A full buffer doubles, e.g. 16 to 32 slots, after copying values.
        if (iCount == eComponents.Length)
        {
            int[] arr = new int[iCount * 2];
            Array.Copy(eComponents, 0, arr, 0, iCount);
            eComponents = arr;
        }

        eComponents[iCount] = value;
        // Returns the new value's index.
        return iCount++;
    }

    public int[] ToArray()
    {
        int[] arr = new int[iCount];
        Array.Copy(eComponents, 0, arr, 0, iCount);
        return arr;
    }
}
