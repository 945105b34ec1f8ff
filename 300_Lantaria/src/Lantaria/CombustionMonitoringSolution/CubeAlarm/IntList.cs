using System;

namespace Lantaria.CombustionMonitoringSolution.CubeAlarm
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

		/// <summary>
		/// Index is checked against capacity, not count, so slots past count read zero.
		/// </summary>
		public int this[int index]
		{
			get
			{
				return items[index];
			}
		}

		/// <summary>
		/// Initializes a new instance of the IntList class with a initial capacity, when count overpass this, will new array.
		/// </summary>
		public IntList()
		{
			items = new int[16];
		}

		/// <summary>
		/// add int data to array.
		/// </summary>
		public int Add(int value)
		{
			// When full, capacity doubles and the first count items are copied, e.g. 16 grows to
			// 32 on the 17th add.
			if (count == items.Length)
			{
				int[] array = new int[count * 2];
				Array.Copy(items, 0, array, 0, count);
				items = array;
			}
			items[count] = value;
			// Returns the index the value was stored at, then increments count.
			return count++;
		}
		
		/// <summary>
		/// get all data in array.
		/// </summary>
		public int[] ToArray()
		{
			int[] array = new int[count];
			Array.Copy(items, 0, array, 0, count);
			return array;
		}
	}
}
