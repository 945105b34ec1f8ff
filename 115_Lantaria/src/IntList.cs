/// <summary>
/// 可自动扩容的整数列表
/// </summary>
internal class IntList
{
    /// <summary>
    /// Backing store; only the first count slots are in use, and the rest is spare capacity.
    /// </summary>
    private int[] items;
    private int count;

    /// <summary>
    /// 元素个数
    /// </summary>
    public int Count
    {
        get
        {
            return count;
        }
    }

    public int this[int index]
    {
        get
        {
            return items[index];
        }
    }

    public IntList()
    {
        items = new int[16];
    }

    /// <summary>
    /// 添加一个元素，返回其索引
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Doubles capacity when full: the 17th Add grows 16 slots to 32 and copies the
            // existing values across.
            int[] newItems = new int[count * 2];
            System.Array.Copy(items, 0, newItems, 0, count);
            items = newItems;
        }
        items[count] = value;
        // Post-increment returns the slot just written, so the first Add returns 0.
        return count++;
    }

    /// <summary>
    /// 复制为数组
    /// </summary>
    /// <returns></returns>
    public int[] ToArray()
    {
        // Copies only the used slots and drops the spare capacity.
        int[] result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
