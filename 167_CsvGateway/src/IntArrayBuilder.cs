using System;

/// <summary>
/// Fast append only array that stores int values that can be exported to an array.
/// </summary>
internal class IntArrayBuilder
{
	private int[] items;
	private int count;

	public int Count
	{
		get
		{
			return this.count;
		}
	}

	/// <summary>
	/// Get item.
	/// </summary>
	/// <param name="index"> The zero-based index into the array. </param>
	/// <returns> A copy of the indexed item in the array </returns>
	public int this [int index]
	{
		get
		{
			// Only the array length is checked here, so indexes from count up to capacity return
			// stale zeros instead of throwing.
			return this.items[index];
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="IntArrayBuilder"/> class.
	/// </summary>
	public IntArrayBuilder()
	{
		this.items = new int[16];
	}

	/// <summary>
	/// Adds a value at the end of the array.
	/// </summary>
	/// <param name="value"> Value to add. </param>
	/// <returns> Value's location in array. </returns>
	public int Add(int value)
	{
		if (this.count == this.items.Length)
		{
			// Doubling keeps appends amortized constant time: 16 slots grow to 32, then 64. Count
			// is never zero here, since the array starts at 16.
			int[] a = new int[this.count << 1];
			Array.Copy(this.items, 0, a, 0, this.count);
			this.items = a;
		}
		this.items[this.count] = value;
		// Returns the index just written, then advances count, so the first Add returns 0.
		return this.count++;
	}

	/// <summary>
	/// Exports array to new C# array result.
	/// </summary>
	/// <returns> A copy of the array. </returns>
	public int[] ToArray()
	{
		int[] a = new int[this.count];
		Array.Copy(this.items, 0, a, 0, this.count);
		return a;
	}
}
