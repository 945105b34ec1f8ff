/*
 * Growable list of ints: Add appends in order and returns each value's index, and ToArray copies
 * only the filled part.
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
			// A full array doubles in size, for example from 16 to 32.
			int[] array = new int[count * 2];
			Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		return count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[count];
		Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
