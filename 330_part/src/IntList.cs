    internal class IntList
    {
        private int[] items;
        private int count;
        public int Count { get { return count; } }
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index] { get { return items[index]; } }
        public IntList()
        {
            items = new int[16];
        }
        public int Add(int value)
        {
            // When full, capacity doubles from 16 to 32, 64, and so on, keeping existing values in
            // order.
            if (count == items.Length) { int[] a = new int[count * 2]; System.Array.Copy(items, 0, a, 0, count); items = a; }
            items[count] = value;
            // Returns the index the value was stored at, then advances the count.
            return count++;
        }
        public int[] ToArray()
        {
            int[] a = new int[count];
            System.Array.Copy(items, 0, a, 0, count);
            return a;
        }
    }
