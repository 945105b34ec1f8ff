/*
 * Holds a growable int list with append and copy-out, plus bare binary tree node and pair types.
 */
using System;
internal class IntList
{
	private int[] items;
	private int count;
	[System.Runtime.CompilerServices.IndexerName("Item")]
	public int this[int index]
	{
		get
		{
			return items[index];
		}
	}
	public int Count
	{
		get
		{
			return count;
		}
	}
	public IntList()
	{
		items = new int[16];
	}
	public int Add(int value)
	{
		// A full array doubles its size, for example from 16 to 32, and keeps the existing items.
		if (count == items.Length)
		{
			int[] array = new int[count * 2];
			Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		// Returns the index just written, then increments count.
		return count++;
	}
	public int[] ToArray()
	{
		int[] array = new int[count];
		Array.Copy(items, 0, array, 0, count);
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
internal sealed class TreeNodePair
{
	internal TreeNode First;
	internal TreeNode Second;
}
