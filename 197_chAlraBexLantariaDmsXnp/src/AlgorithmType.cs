using System;

class AlgorithmType
{
    int[] bsearch_array;
    int bsearch_index;
    public int size { get { return bsearch_index; } }
    public int this[int index]
    { get { return bsearch_array[index]; } }
    public AlgorithmType()
    {
        bsearch_array = new int[16];
    }

    public int insert(int BF)
    {
        // When full, capacity doubles, so appends stay amortized constant; starting at 16 it grows
        // 16, 32, 64.
        if (bsearch_index == bsearch_array.Length)
        {
            int[] bsearch_array_old = new int[bsearch_index * 2];
            System.Array.Copy(bsearch_array, 0, bsearch_array_old, 0, bsearch_index);
            bsearch_array = bsearch_array_old;
        }
        bsearch_array[bsearch_index] = BF;
        // Returns the slot just written, so the first insert yields 0.
        return bsearch_index++;
    }
    public int[] AsMethod()
    {
        // Copies only the filled slots, so the result is independent of later inserts.
        int[] bsearch_array_result = new int[bsearch_index];
        System.Array.Copy(bsearch_array, 0, bsearch_array_result, 0, bsearch_index);
        return bsearch_array_result;
    }
}
