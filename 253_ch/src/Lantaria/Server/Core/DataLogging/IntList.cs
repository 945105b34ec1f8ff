/*
 * Keeps a growable list of ints in an array that starts with 16 slots and doubles whenever it
 * fills; Add returns each value's index.
 */
using System;

namespace Lantaria.Server.Core.DataLogging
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
				// Doubling from 16 gives 32, then 64.
				int[] grown = new int[this.count * 2];
				System.Array.Copy(items, 0, grown, 0, this.count);
				this.items = grown;
			}
			this.items[this.count] = value;
			// Returns the index just written, then moves count past it.
			return this.count++;
		}

		public int[] ToArray()
		{
			int[] result = new int[this.count];
			System.Array.Copy(items, 0, result, 0, this.count);
			return result;
		}
	}
}
