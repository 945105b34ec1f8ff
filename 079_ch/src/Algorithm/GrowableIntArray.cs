using System;

namespace Algorithm
{
    /// <summary>
    /// 维护一个数组对象 - 动态数组
    /// </summary>
    internal class GrowableIntArray
    {

        private int[] myArray; //定义一个大小可变的int型数组对象
        private int upper;    //myArray中存放的int数据的个数

        public int size
        {
            get { return upper; }
        }
        /// <summary>
        /// 构造函数 - 初始化 myArray
        /// </summary>
        public GrowableIntArray()
        {
            myArray = new int[16];
        }
        /// <summary>
        /// 将 integer 追加到当前数组的末尾。
        /// </summary>
        public int append(int integer)
        {
            if (upper == myArray.Length)
            {
                // Doubling keeps appends amortised constant; upper is at least 16 here since
                // capacity starts at 16 and only grows.
                int[] tempArrray = new int[upper * 2];
                Array.Copy(myArray, 0, tempArrray, 0, upper);
                myArray = tempArrray;
            }
            myArray[upper] = integer;
            // Returns the slot just written, so the first append returns 0, then 1, and so on.
            return upper++;
        }

        /// <summary>
        /// 返回 一个数组对象
        /// </summary> 
        public int[] toIntArray()
        {
            // Copies only the used part; with no appends this returns an empty array.
            int[] tempArray = new int[upper];
            Array.Copy(myArray, 0, tempArray, 0, upper);
            return tempArray;
        }
        /// <summary>
        /// 这是一个 索引器
        /// 可以使用 自己定义数据类型，当我们引用该类的对象时，可以使用 对象名[...]
        /// </summary>
        /// <param name="index"></param>定义一个索引变量 index，当作 该类的*参数*
        public int this[int index]
        {
            get
            {
                // Reads the backing array, so an index at or above size but below capacity returns
                // 0 instead of throwing.
                return myArray[index];
            }
        }
    }
}
