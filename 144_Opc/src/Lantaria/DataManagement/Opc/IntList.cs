/*
 * Growable list of ints: Add appends and doubles the backing array when full, and ToArray copies
 * out only the filled slots.
 */
namespace Lantaria.DataManagement.Opc
{
	using System;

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
			// Returns the slot the value went into, so the first Add returns 0.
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
