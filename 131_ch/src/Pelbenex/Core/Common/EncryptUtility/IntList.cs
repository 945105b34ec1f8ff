/*
 * Growable list of ints: a 16-slot array doubles whenever it is full, Add returns each value's
 * index, and ToArray copies out only the first Count entries.
 */
using System;

namespace Pelbenex.Core.Common.EncryptUtility
{
  internal class IntList
  {
    private int[] items;
    private int count;

    public int Count
    {
      get
      {
        return count;
      }
    }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index]
    {
      get
      {
        return items[index];
      }
    }

    public IntList()
    {
      items = new int[16];
    }

    public int Add(int value)
    {
      if (count == items.Length)
      {
        // Doubling keeps appends cheap on average; for example, the 17th Add grows 16 slots to 32.
        int[] numArray = new int[count * 2];
        Array.Copy(items, 0, numArray, 0, count);
        items = numArray;
      }
      items[count] = value;
      return count++;
    }

    public int[] ToArray()
    {
      int[] numArray = new int[count];
      Array.Copy(items, 0, numArray, 0, count);
      return numArray;
    }
  }
}
