/// <summary>
/// Stores ints in an array that starts with 16 slots and doubles when full, copying the filled part
/// across. Add returns the index the value was stored at, and ToArray returns a copy trimmed to
/// Count. NodePair only holds two TreeNode references.
/// </summary>
internal class IntList {
    private int[] items;
    private int count;
    public int Count {
        get {
            return count;
        }
    }
    public int this[int index] {
        get {
            return items[index];
        }
    }
    public IntList() {
        items = new int[16];
    }
    public int Add(int value) {
        if (count == items.Length) {
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }
    public int[] ToArray() {
        int[] result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
internal sealed class NodePair {
    internal TreeNode First;
    internal TreeNode Second;
    public NodePair() {
    }
}
