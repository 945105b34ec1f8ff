/// <summary>
/// 可自动扩容的整数列表
/// </summary>
internal class IntList
{
    private int[] _items;
    private int _count;

    public int Count
    {
        get
        {
            return _count;
        }
    }

    public int this[int index]
    {
        get
        {
            return _items[index];
        }
    }

    public IntList()
    {
        _items = new int[16];
    }

    /// <summary>
    /// 添加一个值，返回其位置
    /// </summary>
    public int Add(int value)
    {
        if (_count == _items.Length)
        {
            // Doubles capacity when full, so 16 becomes 32 on the seventeenth Add; capacity starts
            // at 16, so it never doubles zero.
            int[] grown = new int[_count * 2];
            System.Array.Copy(_items, 0, grown, 0, _count);
            _items = grown;
        }
        _items[_count] = value;
        // Returns the index just written before incrementing, so the first Add returns 0.
        return _count++;
    }

    /// <summary>
    /// 复制出当前所有值
    /// </summary>
    public int[] ToArray()
    {
        // Copies only the first Count values, so later Adds do not change the result.
        int[] result = new int[_count];
        System.Array.Copy(_items, 0, result, 0, _count);
        return result;
    }
}
