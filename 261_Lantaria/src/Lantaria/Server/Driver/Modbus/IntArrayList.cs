/*
 * A growable list of Int32 values. Add appends into a backing array that doubles whenever it is
 * full, the indexer reads a slot by position, and ToArray copies out exactly Count items.
 */
using System;

namespace Lantaria.Server.Driver.Modbus
{
    class IntArrayList
    {
        private Int32[] m_Items;                     // 用于存储数据的数组 
        private Int32   m_Count;                     // 表示数组中现有的Int32的数量 
                                                     // 构造函数 
        public IntArrayList()
        {
            // 对于本例，随意地初始化数组的容量为16 
            m_Items = new Int32[16];
        }

        // 此属性返回IntArrayList中现有的Int32数量 
        public Int32 Count
        {
            get
            {
                return m_Count;
            }
        }

        // 定义一个可通过索引访问集合中Int32的索引器 
        public Int32 this[Int32 index]
        {
            get
            {
                return m_Items[index];
            }
        }

        // 此方法将一Int32添加到数组中，并（如果需要）扩大数组容量 
        public Int32 Add(Int32 value)
        {
            // 如果数组已满，则分配一个容量更大的新的Int32集合给数组 
            if (Count == m_Items.Length)
            {
                // The array grows by doubling. With the initial 16 slots, the 17th Add moves to 32
                // slots and the 33rd Add moves to 64.
                Int32[] newItems = new Int32[Count * 2];
                Array.Copy(m_Items, 0, newItems, 0, Count);
                m_Items = newItems;
            }
            m_Items[m_Count] = value;
            // Post-increment returns the slot the value was stored in, so the first Add returns 0.
            return (m_Count++);
        }

        // 此方法从该集合中复制和返回Int32数组 
        public Int32[] ToArray()
        {
            // The result has length Count, so an empty list yields a zero-length array.
            Int32[] result = new Int32[Count];
            Array.Copy(m_Items, 0, result, 0, Count);
            return result;
        }
    }
}
