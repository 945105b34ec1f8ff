/*
 * Growable list of ints: Add appends, doubling the backing array when full, and ToArray copies out
 * only the filled slots.
 */
using System;
using System.Runtime.CompilerServices;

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

[IndexerName("Item")]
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
if (count == items.Length)
{
int[] array = new int[count * 2];
System.Array.Copy(items, 0, array, 0, count);
items = array;
}
items[count] = value;
// Returns the slot index just written, then advances count.
return this.count++;
}

public int[] ToArray()
{
int[] array = new int[this.count];
System.Array.Copy(items, 0, array, 0, this.count);
return array;
}
}
