/*
 * Keeps ints in an array that doubles when full, and declares binary tree nodes with a leaf flag
 * and a ushort value, plus a holder for a root and a current node.
 */
using System;
internal class IntList
{
	private int[]items;
	private int count;
	public int Count
	{
		get
		{
			return count;
		}
	}
	public int this[int index]
	{
		get
		{
			return items[index];
		}
	}
	public IntList()
	{
		items=new int[16];
	}
	public int Add(int value)
	{
		if(count==items.Length)
		{
			// A full array of 16 grows to 32, and the existing items are copied over.
			int[]D=new int[count*2];
			Array.Copy(items,0,D,0,count);
			items=D;
		}
		items[count]=value;
		// Returns the new item's index, then advances count.
		return count++;
	}
	public int[]ToArray()
	{
		int[]D=new int[count];
		Array.Copy(items,0,D,0,count);
		return D;
	}
}internal sealed class TreeNode
{
	internal bool IsLeaf;
	internal ushort Value;
	internal TreeNode Left;
	internal TreeNode Right;
}internal sealed class TreeRoot
{
	internal TreeNode Root;
	internal TreeNode Current;
}
