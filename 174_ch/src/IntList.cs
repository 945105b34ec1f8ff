/*
 * Growable list of ints: Add writes into a backing array that starts at 16 slots and returns the
 * new item's index; ToArray copies out only the first Count items.
 */
using System;
using System.Runtime.CompilerServices;

internal class IntList {
	private int[] items;

	private int count;

	public int Count
	{
		get
		{
			return this.count;
		}
	}

	[IndexerName("Item")]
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
			// Doubles when full, so the 17th Add grows 16 slots to 32.
			int[] array = new int[this.count * 2];
			Array.Copy(this.items, 0, array, 0, this.count);
			this.items = array;
		}
		this.items[this.count] = value;
		int index = this.count;
		this.count = index + 1;
		return index;
	}

	public int[] ToArray()
	{
		int[] array = new int[this.count];
		Array.Copy(this.items, 0, array, 0, this.count);
		return array;
	}
}
