/*
 * Appendable int list over an array that starts at sixteen slots and doubles when full.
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
			return this.count;
		}
	}

	public int this[int index]
	{
		get
		{
			return this.items[index];
		}
	}

    public IntList()
	{
		this.items = new int[16];
	}
    public int Add(int value)
	{
		if (this.count == this.items.Length)
		{
			int[] array = new int[this.count * 2];
			System.Array.Copy(this.items, 0, array, 0, this.count);
			this.items = array;
		}
		this.items[this.count] = value;
		// Returns the index the value was stored at, then advances count; e.g. the first Add
		// returns 0.
		return this.count++;
	}

    public int[] ToArray()
	{
		int[] array = new int[this.count];
		System.Array.Copy(this.items, 0, array, 0, this.count);
		return array;
	}
}
