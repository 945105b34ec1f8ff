/// <summary>
/// Growable list of ints: storage starts at 16 slots and doubles whenever it fills (16, 32, 64),
/// Add returns the index of the new item, and ToArray copies only the first Count items.
/// </summary>
internal class IntList {

	private int[] items;
	private int count;

	public int Count {
		get {
			return count;
		}
	}

	public int this[int index] {
		get {
			return items[index];
		}
	}

	public IntList() {
		items = new int[16];
	}

	public int Add(int value) {
		if (count == items.Length) {
			int[] a = new int[count * 2];
			System.Array.Copy(items, 0, a, 0, count);
			items = a;
		}
		items[count] = value;
		return count++;
	}

	public int[] ToArray() {
		int[] a = new int[count];
		System.Array.Copy(items, 0, a, 0, count);
		return a;
	}

}
