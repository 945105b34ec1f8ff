using System;
using System.Collections;
using System.Collections.Generic;



namespace ch.AlraBex.Lantaria.Extension
{
    public static class ListExtension
    {
        /// <summary>
        /// Returns the index of the first instance of the maximum value.
        /// </summary>
        /// <param name="list">Sequence of values</param>
        /// <param name="startIndex">Index of the first value to use</param>
        /// <param name="endIndex">Index of last value to use</param>
        public static int IndexOfMax( this IList<float> list, int startIndex, int endIndex )
        {
            if( list == null )
                throw new ArgumentNullException( nameof(list) );

            if( list.Count == 0 )
                throw new InvalidOperationException();

            if( startIndex < 0 || startIndex > list.Count - 1 )
                throw new ArgumentOutOfRangeException( nameof(startIndex) );

            if( endIndex < startIndex || endIndex > list.Count - 1 )
                throw new ArgumentOutOfRangeException( nameof(endIndex) );

            float max = list[startIndex];
            int idxMax = startIndex;

            // The strict > keeps the first index when values tie.
            for( int i = startIndex + 1; i <= endIndex; i++ )
            {
                float x = list[i];

                if( x > max )
                {
                    max = x;
                    idxMax = i;
                }
            }

            return idxMax;
        }


        /// <summary>
        /// Returns the index of the first instance of the minimum value.
        /// </summary>
        /// <param name="list">Sequence of values</param>
        /// <param name="startIndex">Index of the first value to use</param>
        /// <param name="endIndex">Index of last value to use</param>
        public static int IndexOfMin( this IList<float> list, int startIndex, int endIndex )
        {
            if( list == null )
                throw new ArgumentNullException( nameof(list) );

            if( list.Count == 0 )
                throw new InvalidOperationException();

            if( startIndex < 0 || startIndex > list.Count - 1 )
                throw new ArgumentOutOfRangeException( nameof(startIndex) );

            if( endIndex < startIndex || endIndex > list.Count - 1 )
                throw new ArgumentOutOfRangeException( nameof(endIndex) );

            float min = list[startIndex];
            int idxMin = startIndex;

            for( int i = startIndex + 1; i <= endIndex; i++ )
            {
                float x = list[i];

                if( x < min )
                {
                    min = x;
                    idxMin = i;
                }
            }

            return idxMin;
        }


        /// <summary>
        /// Returns a sequence that is the reverse of the given <paramref name="items"/>.
        /// </summary>
        public static IEnumerable<T> FastReverse<T>( this IList<T> items )
        {
            if( items == null )
                throw new ArgumentNullException( nameof(items) );

            for( int i = items.Count - 1; i >= 0; i-- )
            {
                yield return items[i];
            }
        }
    }
}
