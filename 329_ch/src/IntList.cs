/*
 * Growable int list: capacity starts at 16 and doubles when full, and ToArray copies only the used
 * slots.
 */
using System;

internal class IntList
{
	private int[] items;

	private int count;

	public int Count => count;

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
		if (count == items.Length)
		{
			int[] array = new int[count * 2];
			Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		// Returns the slot just filled, so the first Add gives 0.
		return count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[count];
		Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
