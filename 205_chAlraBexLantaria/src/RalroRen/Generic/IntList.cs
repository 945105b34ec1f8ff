/*
 * A growable list of ints stored in an array that starts with 16 slots and doubles whenever it is
 * full. Add returns the index where the value was stored.
 */
namespace RalroRen.Generic
{
    class IntList
    {
        int[] items;
        int count;

        public int Count
        {
            get { return count; }
        }

        [System.Runtime.CompilerServices.IndexerName("Item")]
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
                // Doubling from 16 slots means the 17th Add grows the array to 32 and the 33rd
                // grows it to 64.
                int[] array = new int[count * 2];
                System.Array.Copy(items, 0, array, 0, count);
                items = array;
            }

            items[count] = value;
            // The post-increment returns the slot just filled.
            return count++;
        }

        public int[] ToArray()
        {
            int[] array = new int[count];
            System.Array.Copy(items, 0, array, 0, count);
            return array;
        }
    }
}
