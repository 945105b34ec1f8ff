/*
 * Stores ints in an array that starts at 16 slots and doubles when full; ToArray copies out only
 * the used prefix.
 */
using System;

internal class IntList {
	private int[] items;
	private int count;
	public int Count {
		get {
			return count;
		}
	}
	[System.Runtime.CompilerServices.IndexerName("Item")]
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
			int[] array = new int[count * 2];
			Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		// Returns the slot just written before bumping count, e.g. 0 for the first Add.
		return count++;
	}
	public int[] ToArray() {
		int[] array = new int[count];
		Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
