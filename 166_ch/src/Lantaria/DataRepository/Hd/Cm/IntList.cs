/*
 * Append-only int list over an array that starts with 16 slots; Add stores a value and returns its
 * index, and ToArray copies out just the used slots.
 */
using System;
namespace Lantaria.DataRepository.Hd.Cm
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
				// When the array is full, its capacity doubles (for example from 16 to 32), so
				// appends stay amortized constant time.
				int[] array = new int[this.count * 2];
				System.Array.Copy(this.items, 0, array, 0, this.count);
				this.items = array;
			}
			this.items[this.count] = value;
			return this.count++;
		}
		public int[] ToArray()
		{
			int[] array = new int[this.count];
			System.Array.Copy(this.items, 0, array, 0, this.count);
			return array;
		}
	}
}
