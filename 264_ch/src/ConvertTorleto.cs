/*
 * A growable int list that doubles its backing array when full, plus plain tree node and node pair
 * types holding a leaf flag, ushort value and two child links.
 */
using System;
using System.Runtime.CompilerServices;

internal class IntList
{
	private int[] items;

	private int count;

	public int Count => count;

	[IndexerName("ValueAt")]
	public int this[int index] => items[index];

	public IntList()
	{
		items = new int[16];
	}

	/// <summary>
	/// Returns the index the value was stored at; capacity starts at 16, so doubling never yields
	/// an empty array.
	/// </summary>
	public int Add(int value)
	{
		if (count == items.Length)
		{
			int[] grown = new int[count * 2];
			Array.Copy(items, 0, grown, 0, count);
			items = grown;
		}
		items[count] = value;
		return count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[count];
		// Copies only the first count slots, leaving out unused capacity.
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
internal sealed class NodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}
