internal class IntStack
{
    /// <summary>
    /// 内部数组
    /// </summary>
    private int[] items;

    /// <summary>
    /// 有效数组长度
    /// </summary>
    private int count;

    /// <summary>
    /// 有效数组长度
    /// </summary>
    public int Count
    {
        get
        {
            return count;
        }
    }

    /// <summary>
    /// 索引器
    /// </summary>
    /// <param name="index">数组索引</param>
    /// <returns>返回索引值</returns>
    public int this[int index]
    {
        get
        {
            // Indexes the backing array, so an index at or past Count but inside capacity reads
            // unset zeros.
            return items[index];
        }
    }

    public IntStack()
    {
        items = new int[16];
    }

    /// <summary>
    /// 添加整数
    /// </summary>
    /// <param name="value">整数</param>
    /// <returns>返回索引</returns>
    public int Push(int value)
    {
        if (count == items.Length)
        {
            // Capacity doubles when full, so growth from the initial 16 goes 16, 32, 64; a
            // zero-length array would never grow, which the constructor avoids.
            int[] newArray = new int[count * 2]; // 数组扩大1倍
            System.Array.Copy(items, 0, newArray, 0, count); // 从内部数组拷贝到新数组
            items = newArray; // 将内部数组指向新数组
        }
        items[count] = value; // 布置数据
        // Returns the slot just written, so the first push yields 0, then count advances past it.
        return count++; // 返回布置位置
    }

    /// <summary>
    /// 从整数栈转换为新的数组
    /// </summary>
    /// <returns>返回一个数组</returns>
    public int[] ToArray()
    {
        // Copies only the used prefix; with count zero this returns an empty array.
        int[] newArray = new int[count]; // 建立一个节省空间的数组
        System.Array.Copy(items, 0, newArray, 0, count); // 从内部数组拷贝到新数组
        return newArray; // 返回数组
    }
}
