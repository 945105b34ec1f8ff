using System;

namespace Lantaria.DataManagement.Hydro {
	internal class IntArrayBuilder
	{
		private int[] items;

		private int count;
		public int Count
		{
			get
			{
				return count;
			}
		}
		[System.Runtime.CompilerServices.IndexerName("Element")]
		public int this[int index]
		{
			get
			{
				// Reads the backing buffer directly, so an index at or beyond Count but inside
				// capacity returns a stale zero instead of throwing.
				return items[index];
			}
		}
		public IntArrayBuilder()
		{
			items = new int[16];
		}
		public int Add(int value)
		{
			// Full buffer doubles before writing, so 16 slots grow to 32 on the seventeenth Add.
			if (count == items.Length)
			{
				int[] array = new int[count * 2];
				Array.Copy(items, 0, array, 0, count);
				items = array;
			}
			items[count] = value;
			// Returns the slot just written, then advances count; for the first Add this returns 0
			// and count becomes 1.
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
}
