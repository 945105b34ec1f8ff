/*
 * Growable int list: AppendMap stores each value in the next slot and returns that slot's index
 * for the indexer, and ToArray copies out only the filled slots.
 */
using System;

namespace Lantaria.DataManagement.Database.Modbus
{
    internal class MappedBuffer
    {
        private int[] itemIndexes;
        private int _mappedItemCount;
        public int MappedItemCount => _mappedItemCount;

        public int this[int index] => itemIndexes[index];

        public MappedBuffer()
        {
            itemIndexes = new int[16];
        }

        public int AppendMap(int dataPointStart)
        {
            // When every slot is used, capacity doubles (for example 16 to 32) and existing
            // entries are copied over first.
            if (_mappedItemCount == itemIndexes.Length)
            {
                int[] destinationArray = new int[_mappedItemCount * 2];
                Array.Copy(itemIndexes, 0, destinationArray, 0, _mappedItemCount);
                itemIndexes = destinationArray;
            }
            itemIndexes[_mappedItemCount] = dataPointStart;
            // Post-increment returns the slot just written, so the first call returns 0.
            return _mappedItemCount++;
        }

        public int[] ToArray()
        {
            int[] array = new int[_mappedItemCount];
            Array.Copy(itemIndexes, 0, array, 0, _mappedItemCount);
            return array;
        }
    }
}
