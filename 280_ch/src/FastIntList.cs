/*
 * Appends integers to an array that starts with sixteen slots and doubles when full; values are
 * read back by index or copied out trimmed to Count.
 */
using System;

/// <summary>
/// A fast integer list implementation.
/// </summary>
internal class FastIntList
{

    private int[] m_array;
    private int m_count;

    public int Count
    {
        get
        {
            return m_count;
        }
    }
    public int this[int index]
    {
        get
        {
            return m_array[index];
        }
    }

    public FastIntList()
    {
        m_array = new int[16];
    }
    public int Add(int value)
    {
        if (m_count == m_array.Length)
        {
            // The seventeenth add grows 16 slots to 32, copying the existing 16.
            var tempArray = new int[m_count * 2];
            Array.Copy(m_array, 0, tempArray, 0, m_count);
            m_array = tempArray;
        }
        m_array[m_count] = value;
        return m_count++; // return the index where the value was added
    }
    public int[] ToArray()
    {
        // Excludes unused capacity beyond Count.
        var tempArray = new int[m_count];
        Array.Copy(m_array, 0, tempArray, 0, m_count);
        return tempArray;
    }

}
