/*
 * An append-only, growable list of ints: Add doubles the backing array when it is full, and
 * ToArray returns a copy trimmed to Count.
 */
using System;
using System.Runtime.CompilerServices;

namespace Lantaria.Server.Client.Panel.Common
{
    internal class LengthList
    {
        private int[] lengths;//利用率统计值数组
        private int count; //长度计数器

        public int Count
        {
            get { return count; }
        }

        [IndexerName("Length")]
        public int this[int index]
        {
            get { return lengths[index]; }
        }

        public LengthList()
        {
            lengths = new int[16];
        }

        //定义方法：将指定的长度信息添加到长度计数数组中、返回值为新添加的长度信息在统计数组中的位置
        public int Add(int length)
        {
            // Capacity starts at 16 and doubles on each overflow, so the 17th Add grows the array
            // to 32.
            if (count == lengths.Length)
            {
                int[] destinationArray = new int[count * 2];
                Array.Copy(lengths, 0, destinationArray, 0, count);
                lengths = destinationArray;
            }
            lengths[count] = length;
            // Returns the slot index before incrementing, so the first Add returns 0.
            return count++;
        }

        //复制计算器和码长数组的信息到新数组中
        public int[] ToArray()
        {
            int[] destinationArray = new int[count];
            Array.Copy(lengths, 0, destinationArray, 0, count);
            return destinationArray;
        }
    }
}
