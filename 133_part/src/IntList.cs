/// <summary>
/// Append-only int list whose backing array starts with 16 slots and doubles when full; the index
/// that Add returns stays valid for the indexer.
/// </summary>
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
		    
	public IntList ()
	{
		items = new int[16];
	}

	public int Add (int value)
	{
		if (count == items.Length) {
			int[] i = new int[count * 2];
			System.Array.Copy (items, 0, i, 0, count);
			items = i;
		}
		items[count] = value;
		// Returns the slot just written before incrementing, so the first Add yields 0.
		return count++;
	}

	public int[] ToArray ()
	{
		int[] i = new int[count];
		System.Array.Copy (items, 0, i, 0, count);
		return i;
	}
}
