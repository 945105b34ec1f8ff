/// <summary>
/// Stores ints in an append-only array that starts with 16 slots and doubles when full: the 17th
/// Add grows it to 32 and returns index 16. Add returns each value's index, and ToArray copies out
/// only the filled part.
/// </summary>
internal class GrowableIntList
{
	private int[] items;

	private int count;

	public int Count => count;

	public int this[int index] => items[index];

	public GrowableIntList()
	{
		items = new int[16];
	}

	public int Add(int value)
	{
		if (count == items.Length)
		{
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
