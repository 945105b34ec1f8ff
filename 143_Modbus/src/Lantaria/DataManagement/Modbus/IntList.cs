/*
 * Stores ints in an array that grows as needed, starting with 16 slots; Add returns the index the
 * new value was stored at.
 */
namespace Lantaria.DataManagement.Modbus
{
    internal class IntList
    {
        private int[] items;
        private int count;

        public int Count => count;

        public int this[int index] => items[index];

        public IntList()
        {
            items = new int[16];
        }

        public int Add(int value)
        {
            if (count == items.Length)
            {
                // When full, the capacity doubles (16, then 32, then 64) and the existing items
                // are copied over.
                int[] array = new int[count * 2];
                System.Array.Copy(items, 0, array, 0, count);
                items = array;
            }

            items[count] = value;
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
