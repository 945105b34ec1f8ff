/*
 * Keeps an append-only list of ints in an array that starts with 16 slots and doubles its size
 * whenever it is full.
 */
using System;
    internal class IntList { 
  /// <summary>
  /// Add returns the new item's index: the 17th Add copies 16 items into a 32-slot array and
  /// returns 16.
  /// </summary>
  private int[] items; private int count; public int Count { get  { return count; } } [ System.Runtime.CompilerServices.IndexerName ( "Item" ) ]  public int this [ int index ] { get  { return items [ index ] ; }  }       public IntList () { items = new int [ 16 ] ; } public int Add ( int value ) { if ( count == items.Length ) { int [ ] r = new int [ count * 2 ] ; Array.Copy ( items , 0 , r , 0 , count ) ; items = r ; }  items [ count ] = value ; return count++ ; } public int [ ] ToArray () { int [ ] r = new int [ count ] ; Array.Copy ( items , 0 , r , 0 , count ) ; return r ; }  }
