/*
 * A growable list of ints: Add appends into a backing array and returns the new item's index, and
 * ToArray copies out exactly Count items.
 */
using System;

internal class IntList
{
	public IntList()
	{
		this.items = new int[16];
	}

	public int this[int index]
	{
		get
		{
			return this.items[index];
		}
	}

	public int Count
	{
		get
		{
			return this.count;
		}
	}

	public int Add(int value)
	{
		if (this.count == this.items.Length)
		{
			// A full array doubles its size, for example from 16 to 32 slots.
			int[] array = new int[this.count * 2];
			Array.Copy(this.items, 0, array, 0, this.count);
			this.items = array;
		}
		this.items[this.count] = value;
		return this.count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[this.count];
		Array.Copy(this.items, 0, array, 0, this.count);
		return array;
	}

	private int[] items;

	private int count;
}
