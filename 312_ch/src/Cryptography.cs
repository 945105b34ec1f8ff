/*
 * A growable integer list that doubles its backing array when full, plus binary tree nodes that
 * hold left and right children or, as leaves, a 16-bit value.
 */
using System;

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
			int[] grown = new int[count * 2];
			Array.Copy(items, 0, grown, 0, count);
			items = grown;
		}
		items[count] = value;
		// Returns the slot index the value was stored at, then bumps the count.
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
internal sealed class Tree
{
	internal TreeNode Root;

	internal TreeNode Current;
}
