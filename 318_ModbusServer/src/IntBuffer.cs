/*
 * Collects ints into an array that grows on demand: Append stores each value at the next index and
 * returns that index, and ToArray copies out only the filled part.
 */
using System;

class IntBuffer
{
    int[] values; //数值缓存
    int count; //缓存区长度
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
            return values[index];
        }
    }

    public IntBuffer()
    {
        values = new int[16];
    }


    public int Append(int value)
    {
        return this.Add(value);
    }

    private int Add(int value)
    {
        // When the array is full, capacity doubles, e.g. from 16 to 32, and the existing values
        // are copied over.
        if (count == values.Length)
        {
            int[] array = new int[count * 2];
            Array.Copy(values, 0, array, 0, count);
            values = array;
        }
        values[count] = value;
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(values, 0, array, 0, count);
        return array;
    }
}
