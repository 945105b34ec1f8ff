using System;
using System.Runtime.CompilerServices;

class IntList {

  int[] items;
  int   count;

  public int Count {
    get {
      return count;
    }
  }

  [IndexerName("Item")]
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
      int[] c = new int[count * 2];
      Array.Copy(items, 0, c, 0, count);
      items = c;
    }

    items[count] = value;
    return count++;
  }

  public int[] ToArray() {
    int[] c = new int[count];
    Array.Copy(items, 0, c, 0, count);
    return c;
  }
}
