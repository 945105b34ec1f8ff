/// <summary>
/// Appends ints to an array that starts with 16 slots and doubles when full; Add returns the new
/// item's index, and ToArray copies out the first Count items.
/// </summary>
internal class IntList {
	private int[] items;

	private int count;

	public int this[int index] => items[index];

	public int Count => count;

	public IntList() {
		items = new int[16];
	}

	public int Add(int value) {
		if (count == items.Length) {
			int[] array = new int[count * 2];
			System.Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		int result = count;
		count++;
		return result;
	}

	public int[] ToArray() {
		int[] array = new int[count];
		System.Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
