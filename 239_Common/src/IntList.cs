using System;
internal class IntList
{
    int[] items;
    int count;
    public int Count { get { return count; } }
    /// <summary>
    /// Reads the backing array directly, so an index at or past Count but below capacity returns a
    /// stale zero instead of throwing.
    /// </summary>
    public int this[int index] { get { return items[index]; } }
    public IntList()
    {
        items = new int[16];
    }
    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Capacity doubles when full, so 16 grows to 32, then 64; starting at 16 keeps count
            // times two above zero.
            int[] a = new int[count * 2];
            Array.Copy(items, 0, a, 0, count);
            items = a;
        }
        items[count] = value;
        return count++;
    }
    public int[] ToArray()
    {
        int[] a = new int[count];
        Array.Copy(items, 0, a, 0, count);
        return a;
    }
}
