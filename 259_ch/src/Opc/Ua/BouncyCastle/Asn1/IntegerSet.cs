using System;
namespace Opc.Ua.BouncyCastle.Asn1
{
	internal class IntegerSet
	{
		private int[] s;
		private int size;

		public int Size
		{
			get
			{
				return this.size;
			}
		}

		/// <summary>
		/// Reads the backing array directly, so positions from size up to capacity return zero
		/// rather than failing.
		/// </summary>
		public int this[int index]
		{
			get
			{
				return this.s[index];
			}
		}

		public IntegerSet()
		{
			this.s = new int[16];
		}

		public int Add(int i)
		{
			// Growth doubles capacity, so 16 slots become 32 on the seventeenth add; only the
			// first size entries are copied.
			if (this.size == s.Length)
			{
				int[] array = new int[this.size * 2];
				Array.Copy(this.s, 0, array, 0, this.size);
				this.s = array;
			}
			this.s[this.size] = i;
			// Returns the position the value was stored at, then advances the count.
			return this.size++;
		}

		public int[] ToIntArray()
		{
			int[] array = new int[this.size];
			Array.Copy(this.s, 0, array, 0, this.size);
			return array;
		}
	}
}
