using System;
using System.Runtime.Versioning;

internal class IntArrayBuilder
{
	private int[] items;
	private int count;

	public int Count
	{
		get
		{ return count; }
	}

	[System.Runtime.CompilerServices.IndexerName("Item")]
	public int this[int index]
	{
		get
		{ return items[index]; }
	}


	public IntArrayBuilder()
	{
		// Create the internal array
		items = new int[16];
	}

	public int Add(int value)
	{
		// Increase the size of the array if needed

		if (count == items.Length)
		{
			// Doubling keeps appends cheap on average, e.g. 16 slots grow to 32, then 64.
			int[] newItems = new int[count * 2]; // *2
			Array.Copy(items, 0, newItems, 0, count);
			items = newItems;
		}

		// Append item to internal array
		items[count] = value;
		// Returns the position the value was stored at, before the count moves on.
		return count++;
	}


	public int[] ToArray()
	{
		// Allocate an array according to the item count
		var result = new int[count];
		// Copy the used items
		Array.Copy(items, 0, result, 0, count);
		// Return the items
		return result;
	}
}
