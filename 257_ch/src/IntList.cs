/*
 * A growable int list that doubles its array when full, plus a binary tree node holding a flag and
 * a ushort value, and a holder for two nodes.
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
			// When full, for example at count 16, the items move to a 32-slot array. Starting at
			// capacity 16 means doubling never yields zero.
			if (this.count == this.items.Length)
			{
				int[] array = new int[this.count * 2];
				Array.Copy(this.items, 0, array, 0, this.count);
				this.items = array;
			}
			this.items[this.count] = value;
			// Returns the index where the value was stored, then increments count.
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
		internal bool Flag;
		internal ushort Value;
		internal TreeNode Left;
		internal TreeNode Right;
		public TreeNode()
		{
		}
	}
	internal sealed class TreeNodePair
	{
		internal TreeNode First;
		internal TreeNode Second;
		public TreeNodePair()
		{
		}
	}
