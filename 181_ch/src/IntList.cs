/// <summary>
/// Growable int list backed by an array; Add stores a value and returns its index, and ToArray
/// copies out only the filled part.
/// </summary>
internal class IntList
{
    private int[] items;
    private int count;
    public int Count => this.count;
    public int this[int index] => this.items[index];
    public IntList()
    {
        this.items = new int[16];
    }
    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            // Doubling from the initial 16 slots gives capacities 32, 64 and onward.
            int[] array = new int[this.count * 2];
            System.Array.Copy(this.items, 0, array, 0, this.count);
            this.items = array;
        }
        this.items[this.count] = value;
        // Post-increment returns the slot just written, so the first Add returns 0.
        return this.count++;
    }
    public int[] ToArray()
    {
        int[] array = new int[this.count];
        System.Array.Copy(this.items, 0, array, 0, this.count);
        return array;
    }
}
