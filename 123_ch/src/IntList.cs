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

	public int Add(int value)
	{
		if (count == items.Length)
		{
			// Capacity doubles when full, so appends cost amortized constant time; starting at 16
			// the backing array grows 16, 32, 64.
			int[] array = new int[count * 2];
			System.Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		// Returns the slot just written, then increments, so the first Add returns 0.
		return count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[count];
		System.Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
