using System;
using System.Runtime.CompilerServices;

namespace LorroVo
{
	class IntList
	{
		private int[] items;
		private int count;

		public int Count => count;

		[IndexerName("Item")]
		public int this[int index] => items[index];

		public IntList()
		{
			this.items = new int[16];
		}

		public int Add(int value)
		{
			if (this.count == this.items.Length)
			{
				// Capacity doubles when full, e.g. 16 to 32; it starts at 16, so doubling never
				// yields zero.
				int[] numArray = new int[this.count * 2];
				Array.Copy(this.items, 0, numArray, 0, this.count);
				this.items = numArray;
			}
			this.items[this.count] = value;
			int index = this.count;
			this.count = index + 1;
			// Returns the position the value was stored at, so the first Add returns 0.
			return index;
		}

		public int[] ToArray()
		{
			// Copies only the filled slots, leaving spare capacity out.
			int[] numArray = new int[this.count];
			Array.Copy(this.items, 0, numArray, 0, this.count);
			return numArray;
		}
	}

	sealed class TreeNode
	{
		internal bool IsLeaf;
		internal ushort Value;

		internal TreeNode Left;
		internal TreeNode Right;
	}

	sealed class TreeHolder
	{
		internal TreeNode Root;
		internal TreeNode Current;
	}
}
