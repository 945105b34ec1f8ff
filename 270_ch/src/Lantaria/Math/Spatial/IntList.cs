/*
 * Append-only int list backed by an array that starts at 16 slots and doubles when full; Add
 * returns each value's index.
 */
using System;
using System.Runtime.CompilerServices;

namespace Lantaria.Math.Spatial
{
	internal class IntList
	{
		private int[] items;

		private int count;

		public int Count
		{
			get { return count; }
		}

		[IndexerName("Item")]
		public int this[int index]
		{
			// Only bounds-checked against capacity, so indexes from Count up to capacity read
			// zero.
			get { return items[index]; }
		}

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
			return count++;
		}

		public int[] ToArray()
		{
			int[] result = new int[count];
			Array.Copy(items, 0, result, 0, count);
			return result;
		}
	}
}
