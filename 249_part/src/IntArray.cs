/// <summary>
/// Growable int list: Add appends, doubling the backing array when it is full, and ToArray copies
/// out only the filled prefix.
/// </summary>
class IntArray {
    int[] A;
    int Len;

    public int Length { get { return Len; } }
    public int this[int index] { get { return A[index]; } }
    public IntArray() {
        A = new int[16];
    }
    public int Add(int value) {
        if (Len == A.Length) {
            int[] B = new int[Len * 2];
            System.Array.Copy(A, 0, B, 0, Len);
            A = B;
        }
        A[Len] = value;
        // Post-increment returns the slot the value was stored in.
        return Len++;
    }
    public int[] ToArray() {
        int[] B = new int[Len];
        System.Array.Copy(A, 0, B, 0, Len);
        return B;
    }
}
