/*
 * Growable int list over an array that starts with 16 slots and doubles when full. Add appends a
 * value and returns its index; ToArray copies out only the filled slots.
 */
using JalraVik;
using System;

namespace Lantaria.Ogs
{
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
				int[] array = new int[this.count * 2];
				Array.Copy(this.items, 0, array, 0, this.count);
				this.items = array;
			}
			this.items[this.count] = value;
			// Returns the count before the increment, which is the index just written: the first
			// Add returns 0 and leaves Count at 1.
			return this.count++;
		}

		public int[] ToArray()
		{
			int[] array = new int[this.count];
			Array.Copy(this.items, 0, array, 0, this.count);
			return array;
		}
	}
}
