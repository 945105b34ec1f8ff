/// <summary>
/// Growable int list: Add appends and returns the new item's index, doubling storage when full;
/// ToArray copies out only the used items.
/// </summary>
internal class IntList
{
	private int[] items;
	private int count;
	public int Count => count;
	public int this[int index] => items[index];
	public IntList()
	{
		items = new int[16];
	}
	public int Add(int value)
	{
		if (count == items.Length)
		{
			// Capacity starts at 16, so the first two growths give 32, then 64.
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
