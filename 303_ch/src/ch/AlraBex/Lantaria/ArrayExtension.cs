/*
 * Extension methods that search an array forward or backward for the first element matching a
 * predicate and return its index, or -1 when none matches. The shorter overloads fill in the whole
 * array or the rest of it and hand over to the three-argument versions, which check the range and
 * then scan.
 */
using System;

namespace ch.AlraBex.Lantaria
{
    public static class ArrayExtension
    {
        public static int FindIndex<T>(this T[] array, Predicate<T> match)
        {
            return FindIndex<T>(array, 0, array.Length, match);
        }

        public static int FindIndex<T>(this T[] array, int startIndex, Predicate<T> match)
        {
            return FindIndex<T>(array, startIndex, array.Length - startIndex, match);
        }

        public static int FindIndex<T>(this T[] array, int startIndex, int count, Predicate<T> match)
        {
            if (match == null)
                throw new ArgumentNullException();
            if (startIndex > array.Length)
                throw new ArgumentOutOfRangeException();
            // Testing startIndex against array.Length - count cannot overflow once count is
            // non-negative; e.g. length 5, start 3, count 2 scans indices 3 and 4.
            if (count < 0 || startIndex > array.Length - count)
                throw new ArgumentOutOfRangeException();
            int num = startIndex + count;
            for (int index = startIndex; index < num; ++index)
            {
                if (match(array[index]))
                    return index;
            }
            return -1;
        }

        public static int FindLastIndex<T>(this T[] array, Predicate<T> match)
        {
            return FindLastIndex<T>(array, array.Length - 1, array.Length, match);
        }

        public static int FindLastIndex<T>(this T[] array, int startIndex, Predicate<T> match)
        {
            return FindLastIndex<T>(array, startIndex, startIndex + 1, match);
        }

        public static int FindLastIndex<T>(this T[] array, int startIndex, int count, Predicate<T> match)
        {
            if (match == null)
                throw new ArgumentNullException();
            // An empty array accepts only startIndex -1, which the predicate-only overload passes,
            // so it returns -1 without throwing.
            if (array.Length == 0)
            {
                if (startIndex != -1)
                    throw new ArgumentOutOfRangeException();
            }
            else if (startIndex >= array.Length)
                throw new ArgumentOutOfRangeException();
            // The lowest scanned index, startIndex - count + 1, must not be negative; e.g. start
            // 4, count 5 scans 4 down to 0, with num = -1 as the exclusive bound.
            if (count < 0 || startIndex - count + 1 < 0)
                throw new ArgumentOutOfRangeException();
            int num = startIndex - count;
            for (int index = startIndex; index > num; --index)
            {
                if (match(array[index]))
                    return index;
            }
            return -1;
        }
    }
}
