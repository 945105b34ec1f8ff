internal class IntList
{
	private int[] items;

	private int count;

	public int Count => count;

	[System.Runtime.CompilerServices.IndexerName("Item")]
	public int this[int index] => items[index];

	public IntList()
	{
		items = new int[16];
	}

	/// <summary>
	/// Doubles capacity when full, so 16 grows to 32, then 64; returns the index the value was
	/// stored at.
	/// </summary>
	public int Add(int value)
	{
		if (count == items.Length)
		{
			int[] array = new int[count * 2];
			System.Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		// Bounds only checked against capacity, so indexes at or past Count read stale zeros.
		return count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[count];
		System.Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
