/*
 * Provides an append-only list of ints, backed by an array that starts with 16 slots and doubles
 * whenever it fills.
 */
using System;
namespace LANTARIA.OpcUa.DataServer
{
	public partial class DataServiceInterface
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
					// For example, the 17th add finds all 16 slots used and copies them into a new
					// 32-slot array.
					int[] array = new int[this.count * 2];
					Array.Copy(this.items, 0, array, 0, this.count);
					this.items = array;
				}
				this.items[this.count] = value;
				// Returns the index the value was stored at, then advances count.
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
}
