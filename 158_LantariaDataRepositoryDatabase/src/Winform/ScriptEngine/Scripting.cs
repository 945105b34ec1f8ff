using System;

namespace Lantaria.DataRepository.Database.Winform.ScriptEngine
{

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

        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get
            {
                // Bounds are checked against the backing array, not Count, so indexes from Count
                // up to capacity return stale or zero values without throwing.
                return this.items[index];
            }
        }

        public IntList()
        {
            this.items = new int[16];
        }

        /// <summary>
        /// Returns the index the value was stored at. When full, capacity doubles, so the 17th add
        /// grows 16 slots to 32. Because the constructor always allocates 16, count * 2 is never
        /// zero here.
        /// </summary>
        public int Add(int value)
        {
            if (this.count == this.items.Length)
            {
                int[] grown = new int[this.count * 2];
                Array.Copy(this.items, 0, grown, 0, this.count);
                this.items = grown;
            }
            int[] target = this.items;
            int current = this.count;
            int num = current;
            this.count = current + 1;
            target[num] = value;
            return this.count - 1;
        }

        /// <summary>
        /// Returns a copy trimmed to Count; an empty list yields a zero-length array.
        /// </summary>
        public int[] ToArray()
        {
            int[] result = new int[this.count];
            Array.Copy(this.items, 0, result, 0, this.count);
            return result;
        }
    }

    internal sealed class BinaryNode
    {
        internal bool IsLeaf;

        internal ushort Value;

        internal BinaryNode Left;

        internal BinaryNode Right;

        public BinaryNode()
        {
        }
    }

    internal sealed class NodePair
    {
        internal BinaryNode First;

        internal BinaryNode Second;

        public NodePair()
        {
        }
    }
}
