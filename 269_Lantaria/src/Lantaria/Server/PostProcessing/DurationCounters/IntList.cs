/*
 * Growable int array: Add appends and returns the slot index, doubling storage when full, and
 * ToArray copies out only the filled part.
 */
using System;

namespace Lantaria.Server.PostProcessing.DurationCounters
{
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
      if (this.count == this.items.Length)
      {
        // Capacity doubles from 16 to 32, then 64; the 17th Add copies 16 items into a 32-slot
        // array.
        int[] numArray = new int[this.count * 2];
        Array.Copy(items, 0, numArray, 0, this.count);
        this.items = numArray;
      }
      this.items[this.count] = value;
      // Returns the index the value was stored at, then advances count.
      return this.count++;
    }

    public int[] ToArray()
    {
      // The new array holds only the first Count items, so later Adds leave it unchanged.
      int[] numArray = new int[this.count];
      Array.Copy(items, 0, numArray, 0, this.count);
      return numArray;
    }
  }
}
