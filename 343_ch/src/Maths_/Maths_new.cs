/*
 * Keeps an append-only list of ints in an array that starts with room for 16 and doubles when
 * full. Maths_Add appends an item and returns its index, Maths_SetNew gives the count, and ToArray
 * copies out only the items added so far.
 */
using System;

namespace Maths_
{
    internal class Maths_new
    {
        private int[] Maths_BoyutMatris;
        private int Maths_BoyutMatris1;
        public int Maths_SetNew
        {
            get
            {
                return Maths_BoyutMatris1;
            }
        }
        public int this[int index]
        {
            get
            {
                return Maths_BoyutMatris[index];
            }
        }
        public Maths_new()
        {
            Maths_BoyutMatris = new int[16];
        }
        public int Maths_Add(int item)
        {
            // When the array is full it is copied into one twice as long: on the 17th add, 16
            // slots become 32 and the call returns index 16.
            if (Maths_BoyutMatris1 == Maths_BoyutMatris.Length)
            {
                int[] newItems = new int[Maths_BoyutMatris1 * 2];
                Array.Copy(Maths_BoyutMatris, 0, newItems, 0, Maths_BoyutMatris1);
                Maths_BoyutMatris = newItems;
            }
            Maths_BoyutMatris[Maths_BoyutMatris1] = item;
            return Maths_BoyutMatris1++;
        }
        public int[] ToArray()
        {
            int[] newItems = new int[Maths_BoyutMatris1];
            Array.Copy(Maths_BoyutMatris, 0, newItems, 0, Maths_BoyutMatris1);
            return newItems;
        }
    }
}
