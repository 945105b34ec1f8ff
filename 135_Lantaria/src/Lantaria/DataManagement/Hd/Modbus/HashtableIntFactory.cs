/*
 * Collects ints in an append-only list that returns each value's position. Values go into a
 * backing array that doubles when full, and callers read them back by position or take a trimmed
 * copy.
 */
using System;

namespace Lantaria.DataManagement.Hd.Modbus
{
    class HashtableIntFactory
 
    {
        int[] numberSet;
        int numberSetCount;

        public int Count
        {
            get
            {
                return numberSetCount;
            }
        }

        public int this[int index]
        {
            get
            {
                // Bounds are checked against the array's capacity, not Count, so an index from
                // Count up to capacity returns 0 instead of throwing.
                return numberSet[index];
            }
        }

        public HashtableIntFactory() : base()
        {
            this.numberSet = new int[16];
        }

        public int CreateSubstantially(int numberValue)
        {
            // The array starts at 16 slots, so it is never zero-length and doubling works: 16
            // becomes 32, then 64.
            if (this.numberSetCount == this.numberSet.Length)
            {
                int[] destinationArray = new int[this.numberSetCount * 2];
                Array.Copy(this.numberSet, 0, destinationArray, 0, this.numberSetCount);
                this.numberSet = destinationArray;
            }
            this.numberSet[this.numberSetCount] = numberValue;
            // Returns the slot just filled before incrementing, so the first call returns 0.
            return this.numberSetCount++;
        }

        public int[] SetCountOfNum()
        {
            // Copies exactly Count values, so later appends do not change the returned array.
            int[] destinationArray = new int[this.numberSetCount];
            Array.Copy(this.numberSet, 0, destinationArray, 0, this.numberSetCount);
            return destinationArray;
        }
    }
}
