using System;
namespace Lantaria.Client.Plot.Winform.Hydro
{
  /// <summary>
  /// Growable int list with an initial capacity of 16 that doubles when full, so 16 adds fill it
  /// and the 17th grows it to 32.
  /// </summary>
  internal class IntList
  {
    private int[] items;
    private int count;

    public int Count => this.count;

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] => this.items[index];

    public IntList() => this.items = new int[16];

    public int Add(int value)
    {
      if (this.count == this.items.Length)
      {
        int[] numArray = new int[this.count * 2];
        Array.Copy(this.items, 0, numArray, 0, this.count);
        this.items = numArray;
      }
      this.items[this.count] = value;
      // Returns the index the value was stored at, taken before the count is incremented.
      return this.count++;
    }

    public int[] ToArray()
    {
      int[] destinationArray = new int[this.count];
      Array.Copy(this.items, 0, destinationArray, 0, this.count);
      return destinationArray;
    }
  }
}
