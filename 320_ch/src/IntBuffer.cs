/*
 * Growable list of ints: Add stores a value at the next free slot and returns that slot's index,
 * doubling the backing array when it is full, and ToArray copies out exactly Count values.
 */
using System;
using System.Windows.Forms;
using System.Resources;

internal class IntBuffer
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

	public IntBuffer()
	{
		items = new int[16];
	}

	public int Add(int value)
	{
		if (count == items.Length)
		{
			// Capacity starts at 16 and doubles each time it fills: 16, then 32, then 64.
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
