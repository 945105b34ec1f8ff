using System;

internal class IntList
{
	private int[] items;

	private int count;

	public int Count => count;

	[System.Runtime.CompilerServices.IndexerName("Item")]
	public int this[int index] => items[index];

	public IntList()
	{
		items = new int[16];
	}

	public int Add(int value)
	{
		if (count == items.Length)
		{
			// Capacity doubles when full, so from 16 slots a 17th add grows the array to 32,
			// keeping appends amortized constant time.
			int[] array = new int[count * 2];
			Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		// Returns the index the value was stored at, then advances count.
		return count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[count];
		Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
