using System;
namespace NP.Common.Util
{
	internal class DynamicByteArray
	{
		private int[] mBytes;
		private int mCount;
		public int Count
		{
			get
			{
				return this.mCount;
			}
		}
		public int this[int index]
		{
			get
			{
				// Reads only the backing array, so indexes from Count up to capacity return stale
				// or zero values without throwing.
				return this.mBytes[index];
			}
		}
		public DynamicByteArray()
		{
			this.mBytes = new int[16];
		}
		public int Add(int value)
		{
			// Growth doubles capacity from the initial 16, so appends are amortised constant time;
			// 16 elements become 32, then 64.
			if (this.mCount == this.mBytes.Length)
			{
				int[] array = new int[this.mCount * 2];
				Array.Copy(this.mBytes, 0, array, 0, this.mCount);
				this.mBytes = array;
			}
			this.mBytes[this.mCount] = value;
			// Returns the index the value was stored at, then advances the count.
			return this.mCount++;
		}
		public int[] ToArray()
		{
			int[] array = new int[this.mCount];
			Array.Copy(this.mBytes, 0, array, 0, this.mCount);
			return array;
		}
	}
	internal sealed class TreeNode
	{
		internal bool final;
		internal ushort code;
		internal TreeNode child0;
		internal TreeNode child1;
	}
	internal sealed class MappingTable
	{
		internal TreeNode leftBranch;
		internal TreeNode rightBranch;
	}
}
