/*
 * Stores ints in an array that doubles when full; Add returns each value's index, and ToArray
 * copies out only the used entries.
 */
using System;

namespace HDAPluginNet4.Selsafen.Ssl
{
    internal class IntList
	{
		private int[] items;

		private int count = 0;

		public int Count
		{
			get
			{
				return count;
			}
		}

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
				// The capacity starts at 16 and doubles, so the 17th Add grows it to 32.
				int[] destinationArray = new int[count * 2];
				Array.Copy(items, 0, destinationArray, 0, count);
				items = destinationArray;
			}
			items[count] = value;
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
