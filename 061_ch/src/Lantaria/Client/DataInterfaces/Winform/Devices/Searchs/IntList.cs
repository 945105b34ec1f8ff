/*
 * Stores ints in an array that starts with 16 slots and doubles when full; Add returns each
 * value's index, and ToArray copies out only the filled part.
 */
using System;
namespace Lantaria.Client.DataInterfaces.Winform.Devices.Searchs {
	internal class IntList {
		private int[] items;
		private int count;
		public int Count {
			get {
				return this.count;
			}
		}
		public int this[int index] {
			get {
				return this.items[index];
			}
		}
		public IntList() {
			this.items = new int[16];
		}
		public int Add(int value) {
			// Grows only when every slot is used: the 17th Add allocates 32 slots and copies the
			// 16 existing values first.
			if (this.count == this.items.Length) {
				int[] array = new int[this.count * 2];
				Array.Copy(this.items, 0, array, 0, this.count);
				this.items = array;
			}
			this.items[this.count] = value;
			int result = this.count;
			this.count = result + 1;
			return result;
		}
		public int[] ToArray() {
			int[] array = new int[this.count];
			Array.Copy(this.items, 0, array, 0, this.count);
			return array;
		}
	}
}
