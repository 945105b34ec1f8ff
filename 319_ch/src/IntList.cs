/*
 * Growable int list on an array that starts at 16 slots and doubles when full; ToArray copies only
 * the used slots.
 */
using System;


internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get
        {
            return count;
        }
    }

	[System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index]
    {
        get
        {
            return items[index];
        }
    }

	public IntList()
	{
		items = new int[16];
	}

    public int Add(int value)
    {
        if(count == items.Length)
        {
            // The 17th Add finds 16 of 16 slots used and grows the array to 32.
            int[] grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        // Returns the index the new value was stored at.
        return count++;
    }


	public int[] ToArray()
	{
	    int[] result = new int[count];
		Array.Copy(items, 0, result, 0, count);
		return result;
	}
}
