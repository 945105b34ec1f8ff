/// <summary>
/// Append-only int list on an array that doubles when full; Add returns each value's index.
/// </summary>
internal class IntList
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
	public IntList()
	{
		items = new int[16];
	}
	public int Add(int value)
	{
		if (count == items.Length)
		{
			// Capacity starts at 16 and never shrinks, so count * 2 is never zero: a full 16 grows
			// to 32.
			int[] array = new int[count * 2];
			System.Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		return count++;
	}
	public int[] ToArray()
	{
		int[] array = new int[count];
		System.Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
