/*
 * Stores ints in an array that doubles when full and copies out only the used part; two holder
 * types describe binary tree nodes with leaf values, and node pairs.
 */
using System;


internal class IntList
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

	[System.Runtime.CompilerServices.IndexerName("Item")]
	public int this[int index]
	{
		get
		{
			return this.items[index];
		}
	}

	public IntList()
	{
		this.items = new int[16];
	}

	public int Add(int value)
	{
		if (this.count == this.items.Length)
		{
			// Capacity starts at 16, so doubling never gives zero: 16 becomes 32.
			int[] array = new int[this.count * 2];
			Array.Copy(this.items, 0, array, 0, this.count);
			this.items = array;
		}
		this.items[this.count] = value;
		// Returns the new value's index before counting it.
		return this.count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[this.count];
		Array.Copy(this.items, 0, array, 0, this.count);
		return array;
	}
}


internal sealed class TreeNode
{
	internal bool IsLeaf;

	internal ushort Value;

	internal TreeNode Left;

	internal TreeNode Right;
}

internal sealed class NodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}
