/*
 * Growable int list backed by an array that doubles when full, starting at sixteen slots; ToArray
 * copies out only the used part.
 */
using System;


class IntList
{
	int[] items;
	int count;

	public int Count { get { return count; } }
	public int this[int index] { get { return items[index]; } }

	public IntList()
	{
		items = new int[16];
	}
	public int Add(int value)
	{
		if (count == items.Length)
		{
			int[] i = new int[count * 2];
			Array.Copy(items, 0, i, 0, count);
			items = i;
		}
		items[count] = value;
		// Returns the index just filled, then advances count.
		return count++;
	}
	public int[] ToArray()
	{
		int[] i = new int[count];
		Array.Copy(items, 0, i, 0, count);
		return i;
	}
}
