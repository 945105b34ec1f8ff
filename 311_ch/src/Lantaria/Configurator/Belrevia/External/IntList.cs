/*
 * Stores ints in a growable array that doubles when full; Add returns each value's index, and
 * ToArray copies only the filled slots.
 */
using System;
namespace Lantaria.Configurator.Belrevia.External
{
	internal class IntList
	{
		private int[] items;

		private int count;

		public IntList()
		{
			this.items = new int[16];
		}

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

		public int Add(int value)
		{
			if (this.count == this.items.Length)
			{
				// The array starts at 16 and is never empty, so doubling always grows it: 16
				// becomes 32, then 64.
				int[] array = new int[this.count * 2];
				Array.Copy(this.items, 0, array, 0, this.count);
				this.items = array;
			}
			this.items[this.count] = value;
			int index = this.count;
			this.count = index + 1;
			return index;
		}

		public int[] ToArray()
		{
			int[] array = new int[this.count];
			Array.Copy(this.items, 0, array, 0, this.count);
			return array;
		}
	}
}
