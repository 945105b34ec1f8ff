/*
 * Stores integers in a doubling int array, and defines a binary node with a flag and ushort value,
 * plus a holder of two node references.
 */
using System;

internal class PcaSharp
{
    #region "Huffman"
    private int[] count;
    private int count_Count;

    public int Count { get { return count_Count; } }
    /// <summary>
    /// Not checked against Count: indexes from Count up to capacity return zero.
    /// </summary>
    public int this[int index] { get { return count[index]; } }



    public PcaSharp()
    {
        count = new int[16];
    }
    public int Add(int value)
    {
        if (count_Count == count.Length)
        {
            // Capacity grows 16, 32, 64 as Add fills each array.
            int[] Inner = new int[count_Count * 2];
            Array.Copy(count, 0, Inner, 0, count_Count);
            count = Inner;
        }
        count[count_Count] = value;
        // Returns the index just written, then advances the count.
        return count_Count++;
    }
    public int[] ToArray()
    {
        int[] Inner = new int[count_Count];
        Array.Copy(count, 0, Inner, 0, count_Count);
        return Inner;
    }
    #endregion
}

#region "Huffman 2"
internal sealed class inner2
{
    public inner2()
    {
        Indic_21 = false;
    }
    internal bool Indic_21;
    internal ushort Token;
    internal inner2 Node_L;
    internal inner2 Node_R;
}
internal sealed class inner3
{
    public inner3()
    {
    }
    internal inner2 Object;
    internal inner2 Node_2;
}
#endregion
