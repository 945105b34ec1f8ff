using System;

internal class IntBuffer {
	int[] items;
	int count;

	public int Count {
		get { return count; }
	}

	[System.Runtime.CompilerServices.IndexerName ("Item")]
	public int this[int index] {
		// Only bounds-checked against capacity, not count.
		get { return items [index]; }
	}

	public IntBuffer ()
	{
		items = new int [16];
	}

	public int Add (int value)
	{
		if (count == items.Length) {
			// Doubling keeps appends amortized constant: 16, 32, 64.
			int[] grown = new int [count * 2];
			Array.Copy (items, 0, grown, 0, count);
			items = grown;
		}

		items [count] = value;
		// Returns the slot just filled, so the first value gets 0.
		return count++;
	}

	public int[] ToArray ()
	{
		int[] result = new int [count];
		Array.Copy (items, 0, result, 0, count);
		return result;
	}
}

internal sealed class LinkedNode {
	internal bool Flag;

	internal ushort Value;

	internal LinkedNode Previous;

	internal LinkedNode Next;
}

internal sealed class LinkedChain {
	internal LinkedNode Head;

	internal LinkedNode Tail;
}
