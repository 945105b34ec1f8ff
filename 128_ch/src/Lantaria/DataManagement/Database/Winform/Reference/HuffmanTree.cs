using System;

namespace Lantaria.DataManagement.Database.Winform.Reference
{
    /// <summary>
    /// Growable list of ints; AddRaw returns each item's index, which stays valid because items are
    /// never removed or reordered.
    /// </summary>
    internal class HuffmanTree
    {
        private int[] table;
        private int tableLen;

        public int TableLen => tableLen;

        /// <summary>
        /// Indexer reads the backing array directly, so indexes from TableLen up to capacity return
        /// zero instead of throwing.
        /// </summary>
        public int this[int index] => table[index];

        public HuffmanTree()
        {
            table = new int[16];
        }

        public int AddRaw(int raw)
        {
            // Check if we need to grow the array
            if (tableLen == table.Length)
            {
                // Doubling from the initial 16 never reaches zero capacity.
                int[] newTable = new int[tableLen * 2];
                Array.Copy(table, 0, newTable, 0, tableLen);
                table = newTable;
            }

            table[tableLen] = raw;

            // Returns the slot just written, then advances the count.
            return tableLen++;
        }

        public int[] GetList()
        {
            int[] codes = new int[tableLen];
            // Copies only the used part, so callers get exactly TableLen items.
            Array.Copy(table, 0, codes, 0, tableLen);
            return codes;
        }

    }
}
