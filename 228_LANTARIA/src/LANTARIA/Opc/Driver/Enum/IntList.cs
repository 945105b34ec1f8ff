/*
 * Append-only growable list of ints: Add stores each value and doubles the backing array when it
 * is full (16, then 32, 64…), the indexer reads stored slots, and ToArray copies out exactly Count
 * values.
 */
using System;

namespace Lantaria.Opc.Driver.Enum
{
	internal class IntList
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

		[System.Runtime.CompilerServices.IndexerName("Item")]
		public int this[int index]
		{
			get
			{
				return items[index];
			}
		}

		public IntList()
		{
			items = new int[16];
		}

		public int Add(int value)
		{
			if (count == items.Length)
			{
				int[] array = new int[count * 2];
				Array.Copy(items, 0, array, 0, count);
				items = array;
			}
			items[count] = value;
			// Returns the slot just filled, then advances count.
			return count++;
		}

		public int[] ToArray()
		{
			int[] array = new int[count];
			Array.Copy(items, 0, array, 0, count);
			return array;
		}
	}
}
