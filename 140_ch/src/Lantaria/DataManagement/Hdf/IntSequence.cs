/*
 * A growable list of ints: Add appends into a backing array that starts with 16 slots, and ToArray
 * copies out only the filled part.
 */
namespace Lantaria.DataManagement.Hdf {
    class IntSequence {
        /// <summary>
        /// 序列数组
        /// </summary>
        int[] items;
        /// <summary>
        /// 序列数组的长度
        /// </summary>
        int count;

        /// <summary>
        /// 构造函数
        /// </summary>
        public IntSequence() {
            items = new int[16];
        }

        public int Count {
            get {
                return count;
            }
        }

        /// <summary>
        /// 添加一个序列
        /// </summary>
        public int Add(int value) {
            if (count == items.Length) {
                // When the array is full its capacity doubles; for example, the 17th Add grows it
                // from 16 to 32 slots and copies the 16 existing values across.
                int[] num = new int[count * 2];
                System.Array.Copy(items, 0, num, 0, count);
                items = num;
            }

            items[count] = value;
            // Returns the index the value was stored at, then advances count.
            return count++;
        }

         public int [] ToArray() {
            int[] num = new int[count];
            System.Array.Copy(items, 0, num, 0, count);
            return num;
        }
 
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public int this[int index] {
            get {
                return items[index];
            }
        }
    }
}
