/*
 * Returns a new array one element shorter than the source, copying the elements before and after
 * the removed index; the source array is not modified.
 */
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public static class ArrayExtensions
    {
        public static T[] RemoveAt<T>(this T[] source, int index)
        {
            if (!source.Any())
            {
                throw new NotSupportedException("Cannot remove elements with source.Length == 0");
            }

            // Valid indexes run from 0 to Length - 1, so an array of length 3 accepts 0, 1 and 2.
            if (index < 0 || index > source.Length - 1)
            {
                throw new NotSupportedException("Value of index has to be between 0 an source.Length-1");
            }

            var dest = new T[source.Length - 1];
            if (index > 0)
            {
                Array.Copy(source, 0, dest, 0, index);
            }

            if (index < source.Length - 1)
            {
                // Shifts the tail left by one: for length 5 and index 1, three elements from
                // source[2] go to dest[1].
                Array.Copy(source, index + 1, dest, index, source.Length - index - 1);
            }

            return dest;
        }
    }
}
