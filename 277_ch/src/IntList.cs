using System;

internal class IntList
{
	private int[] items;

	private int count;

	public int Count => count;

	/// <summary>
	/// Reads the backing array directly, so indexes between count and capacity return stale or zero
	/// values without error.
	/// </summary>
	public int this[int index] => items[index];

	public IntList()
	{
		items = new int[16];
	}

	public int Add(int value)
	{
		if (count == items.Length)
		{
			// Doubling keeps appends amortized constant; capacity starts at 16, so it never
			// reaches zero.
			int[] array = new int[count * 2];
			Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		// Returns the index just written, then advances count.
		return count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[count];
		Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
