/*
 * Growable int list: Add appends to a backing array that doubles when full, and ToArray copies out
 * only the first Count slots.
 */
using System;
internal class IntList {
private int[] items;
private int count;
public int Count {                             get {
return count;                               }              }
[System.Runtime.CompilerServices.IndexerName("Item")]
public int this[int index] {
get {
return items[index];                            }
}
public IntList() {
items = new int[16];                    }
public int Add(int value) {
if (count == items.Length) {
int[] grown = new int[count * 2];
System.Array.Copy(items, 0, grown, 0, count);
items = grown;                }
items[count] = value;
// Returns the index the value was stored at, e.g. 0 for the first Add.
return count++;            }
public int[] ToArray() {
int[] result = new int[count];
System.Array.Copy(items, 0, result, 0, count);
return result;            }    }
