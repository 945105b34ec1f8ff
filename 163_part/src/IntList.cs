internal class IntList
{
	int[] items;
	int count;

	public int Count {
		get { return this.count; }
	}

	[System.Runtime.CompilerServices.IndexerName("Item")]
	public int this[int index] {
		get {
			// Indexes the backing array, so positions from count up to capacity return stale
			// zeros.
			return this.items[index];
		}
	}

	public IntList ()
	{
		this.items = new int[16];
	}

	public int Add (int value)
	{
		// Capacity doubles when full, so starting at 16 it goes 16, 32, 64; count is never zero
		// here.
		if (this.count == this.items.Length) {
			int[] destinationArray = new int[this.count << 1];
			System.Array.Copy (this.items, 0, destinationArray, 0, this.count);
			this.items = destinationArray;
		}
		this.items[this.count] = value;
		// Returns the index the value was stored at, then advances count.
		return this.count++;
	}

	public int[] ToArray ()
	{
		int[] destinationArray = new int[this.count];
		System.Array.Copy (this.items, 0, destinationArray, 0, this.count);
		return destinationArray;
	}
}
