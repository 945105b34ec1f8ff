using System;

/// <summary>
/// Growable int list whose backing array starts at 16 slots and doubles when full, so 17 adds give
/// capacity 32.
/// </summary>
internal class IntList
{
	public IntList()
	{
		this.items = new int[16];
	}

	public int Add(int value)
	{
		if (this.count == this.items.Length)
		{
			int[] destinationArray = new int[this.count * 2];
			Array.Copy(this.items, 0, destinationArray, 0, this.count);
			this.items = destinationArray;
		}
		this.items[this.count] = value;
		int index = this.count;
		this.count++;
		// Index of the value just stored, taken before the count increments.
		return index;
	}

	public int[] ToArray()
	{
		int[] array = new int[this.count];
		Array.Copy(this.items, 0, array, 0, this.count);
		return array;
	}

	public int Count
	{
		get
		{
			return this.count;
		}
	}

	/// <summary>
	/// Reads past Count but within capacity return stale or zero slots.
	/// </summary>
	public int this[int index]
	{
		get
		{
			return this.items[index];
		}
	}

	private int[] items;

	private int count;
}
