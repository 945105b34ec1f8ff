/*
 * A growable list of ints: Add writes into a backing array that doubles when full, the indexer
 * reads stored values, and ToArray copies out exactly Count values.
 */
using System;

namespace Lantaria.Client.DataInterfaces
{
    class IntList
    {
        int[] items;
        int count;

        /// <summary>
        /// 存储到列表（集合）中的int个数
        /// </summary>
        public int Count
        {
            get
            {
                return this.count;
            }
        }

        ///<summary> 
        ///获取指定索引位置存储的int 
        ///</summary> 
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get
            {
                return this.items[index];
            }
        }

        ///<summary> 
        ///构造函数 
        ///</summary> 
        public IntList()
        {
            // Starts with room for 16 ints, so no reallocation happens until the 17th Add.
            this.items = new int[0x10];
        }

        ///<summary> 
        ///末尾添加一个int 
        ///</summary> 
        ///<param name="value">添加的int</param> 
        ///<returns>返回添加到的位置</returns> 
        public int Add(int value)
        {
            if (this.count == this.items.Length)
            {
                // Doubling keeps appends cheap on average; for example, capacity 16 becomes 32
                // when the 17th value arrives.
                int[] newItems = new int[this.count * 2];
                Array.Copy(this.items, 0, newItems, 0, this.count);
                this.items = newItems;
            }
            this.items[this.count] = value;
            // Returns the index just written and then increments, so the first Add returns 0.
            return this.count++;
        }

        ///<summary> 
        ///获取存储的int数组（数组大小刚好为int个数） 
        ///</summary> 
        ///<returns>存储的int数组</returns> 
        public int[] ToArray()
        {
            int[] newItems = new int[this.count];
            Array.Copy(this.items, 0, newItems, 0, this.count);
            return newItems;
        }
    }
}
