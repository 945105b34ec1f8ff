/*
 * A growable list of ints in an array that starts at 16 slots and doubles when full.
 */
using System;

internal class IntList
{
	private int[] items;

	private int count;

	public int Count => count;

	public int this[int index] => items[index];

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
		// Returns the index the value was stored at, then advances the count.
		return count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[count];
		Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
