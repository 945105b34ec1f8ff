/*
 * Keeps an append-only list of ints in an array that starts with 16 slots and doubles when full.
 * ToArray copies out only the first Count values.
 */
using System;

internal class IntList
{
  private int[] items;
  private int count;

  public IntList()
  {

    items = new int[16];
  }

  public int Count => count;
  public int this[int index] => items[index];

  public int Add(int value)
  {
    if (count == items.Length)
    {
      int[] c = new int[count * 2];
      Array.Copy(items, 0, c, 0, count);
      items = c;
    }

    items[count] = value;
    // Returns the index of the slot just filled, then counts it.
    return count++;
  }

  public int[] ToArray()
  {
    int[] c = new int[count];
    Array.Copy(items, 0, c, 0, count);
    return c;
  }
}
