internal class IntList
{
  private int[] items;
  private int count;
  public int Count
  {
    get
    {
      return this.count;
    }
  }
  [System.Runtime.CompilerServices.IndexerName("Item")]
  public int this[int index]
  {
    get
    {
      return this.items[index];
    }
  }
  public IntList()
  {
    this.items = new int[16];
  }
  public int Add(int value)
  {
    // Growth doubles capacity when full, so a list of 16 grows to 32, then 64; existing entries
    // are copied before the new value is stored.
    if (this.count == this.items.Length)
    {
      int[] numArray = new int[this.count * 2];
      System.Array.Copy(this.items, 0, numArray, 0, this.count);
      this.items = numArray;
    }
    this.items[this.count] = value;
    // Returns the index just written, then advances count, so the first Add returns 0.
    return this.count++;
  }
  public int[] ToArray()
  {
    // Returns a copy sized to count, so later Adds never show through.
    int[] numArray = new int[this.count];
    System.Array.Copy(this.items, 0, numArray, 0, this.count);
    return numArray;
  }
}
