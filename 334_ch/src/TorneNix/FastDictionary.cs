/*
 * Keeps an append-only list of ints that grows by doubling, with indexed reads and a trimmed copy,
 * alongside node classes that link to a child and a next sibling. NodeList holds a head node and a
 * current node.
 */
using System;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Collections;

namespace TorneNix
{
    #region Class [ Stack ]

    internal class Stack
    {
        int[] items;
        int count;

        public int Count
        {
            get { return count; }
        }

        public int this[int index]
        {
            get { return items[index]; }
        }

        public Stack()
        {
            items = new int[16];
        }

        public int Push(int item)
        {
            if (count == items.Length)
            {
                // Doubling never starts from zero because capacity begins at 16, so sizes run 16,
                // 32, 64.
                int[] array = new int[count * 2];
                Array.Copy(items, 0, array, 0, count);
                items = array;
            }
            items[count] = item;
            // Returns the slot the item landed in, so the first push returns 0 and the second
            // returns 1.
            return count++;
        }

        public int[] ToArray()
        {
            // Only the first count slots are copied, leaving unused capacity out.
            int[] array = new int[count];
            Array.Copy(items, 0, array, 0, count);
            return array;
        }
    }

    #endregion

    #region Class [ Node ]

    sealed class Node
    {
        internal bool isBase;
        internal ushort item;
        internal Node child;
        internal Node next;
    }

    sealed class NodeList
    {
        internal Node head;
        internal Node current;
    }

    #endregion
}
