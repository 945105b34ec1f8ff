/*
 * Growable list of ints: Add appends into a 16-slot array that doubles when full, and ToArray
 * copies out only the used items.
 */
using System;
namespace Lantaria.Client.DataInterfaces.Devices.Belrevia
{
 internal class IntList
 {
  private int[] items;
  private int count;
  public int Count
  {
   get { return count; }
  }
  public int this[int index]
  {
   get { return items[index]; }
  }
  public IntList()
  {
   items = new int[16];
  }
  public int Add(int value)
  {
   if (count == items.Length)
   {
    var c = new int[count * 2];
    Array.Copy(items, 0, c, 0, count);
    items = c;
   }
   items[count] = value;
   // Returns the stored item's index, e.g. 0 for the first Add.
   return count++;
  }
  public int[] ToArray()
  {
   var c = new int[count];
   Array.Copy(items, 0, c, 0, count);
   return c;
  }
 }
}
