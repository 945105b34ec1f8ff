using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Extension methods for ArrayList. This class is used in Lantaria framework for all conversion 
    /// of array/list into an other.  
    /// </summary>
    public static class ArrayListExtension
    {
        /// <summary>
        /// Convert a float array into a double list.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The converted array.
        /// </returns>
        public static List<double> ToDoubleList(this float[] value)
        {
            // Throws NullReferenceException on a null array; an empty array gives an empty list.
            // Each float widens to double exactly.
            int len = value.Length;
            var res = new List<double>(len);
            for (int i = 0; i < len; ++i)
            {
                res.Add(value[i]);
            }

            return res;
        }

        /// <summary>
        /// Convert a list of double into an array of float.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The converted list.
        /// </returns>
        public static float[] ToSingleArray(this List<double> value)
        {
            // Narrowing to float rounds to about 7 significant digits, and values beyond float
            // range become infinity; e.g. 0.1 becomes 0.100000001490116.
            int len = value.Count;

            var res = new float[len];
            for (int i = 0; i < len; ++i)
            {
                res[i] = (float)value[i];
            }

            return res;
        }
    }
}
