using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Extensions
{
    /// <summary>
    /// Various array extension methods for/around <see cref="LantariaPolarValue"/>.
    /// </summary>
    public static class LantariaDataArrayExtension
    {
        #region Array wrap

        /// <summary>
        /// Extracts all the amplitudes values to an array of primitives.
        /// </summary>
        /// <param name="values">The <see cref="LantariaPolarValue"/> array to extract the amplitudes from.</param>
        /// <returns>An <see cref="float"/> array containing exactly the amplitudes of the passed into the method.</returns>
        public static float[] ExtractAmplitudes(this LantariaPolarValue[] values)
        {
            // A null array still reaches CheckArguments with a length of 0 and throws
            // ArgumentNullException there.
            return values.ExtractAmplitudes(0, values?.Length ?? 0);
        }

        /// <summary>
        /// Extracts all (n) the amplitudes values to an array of primitives
        /// starting from the passed index.
        /// </summary>
        /// <param name="values">The <see cref="LantariaPolarValue"/> array to
        /// extract the amplitudes from.</param>
        /// <param name="startIndex">The zero-based starting index to start copying from.</param>
        /// <param name="count">The (n) number of elements to copy.</param>
        /// <returns>An <see cref="float"/> structure containing exactly the passed elements amplitudes.</returns>
        /// <exception cref="ArgumentNullException">The given <paramref name="values"/> are null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The given <paramref name="startIndex"/> is less than zero or is greater then
        /// <see cref="Array.Length"/> -or- the given <paramref name="count"/> is less then zero
        /// or is greater then <see cref="Array.Length"/> - <paramref name="startIndex"/>.
        /// </exception>
        public static float[] ExtractAmplitudes(this LantariaPolarValue[] values, int startIndex, int count)
        {
            // CheckArguments accepts a start index equal to the length only when count is 0, so an
            // empty array gives an empty result.
            CheckArguments(values, startIndex, count);
            var result = new float[count];
            if (count > 0)
            {
                // Pinning both arrays stops the garbage collector from moving them while the raw
                // pointers are used.
                unsafe
                {
                    // Indexing the first element is only valid for count above zero, which the
                    // enclosing guard ensures.
                    fixed (LantariaPolarValue* pValues = &values[startIndex])
                    fixed (float* pResult = &result[0])
                    {
                        var resultPtr = pResult;
                        var valuesPtr = pValues;
                        // The argument check guarantees that startIndex plus count stays inside
                        // the source, so the pointer walk cannot overrun it.
                        for (var i = 0; i < count; i++)
                        {
                            *resultPtr++ = (*valuesPtr++).Amplitude;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Extracts all the phases values to an array of primitives.
        /// </summary>
        /// <param name="values">The <see cref="LantariaPolarValue"/> array to extract the phases from.</param>
        /// <returns>An <see cref="float"/> array containing exactly the phases of the passed into the method.</returns>
        public static float[] ExtractPhases(this LantariaPolarValue[] values)
        {
            // A null array throws ArgumentNullException in CheckArguments, the same as for
            // amplitudes.
            return values.ExtractPhases(0, values?.Length ?? 0);
        }

        /// <summary>
        /// Extracts all (n) the phases values to an array of primitives
        /// starting from the passed index.
        /// </summary>
        /// <param name="values">The <see cref="LantariaPolarValue"/> array to
        /// extract the phases from.</param>
        /// <param name="startIndex">The zero-based starting index to start copying from.</param>
        /// <param name="count">The (n) number of elements to copy.</param>
        /// <returns>An <see cref="float"/> structure containing exactly the passed elements phases.</returns>
        /// <exception cref="ArgumentNullException">The given <paramref name="values"/> are null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The given <paramref name="startIndex"/> is less than zero or is greater then
        /// <see cref="Array.Length"/> -or- the given <paramref name="count"/> is less then zero
        /// or is greater then <see cref="Array.Length"/> - <paramref name="startIndex"/>.
        /// </exception>
        public static float[] ExtractPhases(this LantariaPolarValue[] values, int startIndex, int count)
        {
            // The same bounds rules apply as for amplitudes, so an empty source gives an empty result.
            CheckArguments(values, startIndex, count);
            var result = new float[count];
            if (count > 0)
            {
                unsafe
                {
                    fixed (LantariaPolarValue* pValues = &values[startIndex])
                    fixed (float* pResult = &result[0])
                    {
                        var resultPtr = pResult;
                        var valuesPtr = pValues;
                        for (var i = 0; i < count; i++)
                        {
                            *resultPtr++ = (*valuesPtr++).Phase;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Extracts all the amplitudes and phases to a separate arrays of primitives.
        /// </summary>
        /// <param name="values">The <see cref="LantariaPolarValue"/> array to extract the
        /// amplitudes and phases from.</param>
        /// <param name="amplitudes">Passed out. The extracted amplitudes.</param>
        /// <param name="phases">Passed out. The extracted phases.</param>
        public static void ExtractPrimitives(this LantariaPolarValue[] values, out float[] amplitudes, out float[] phases)
        {
            // Both output arrays always have the same length as the requested count.
            values.ExtractPrimitives(out amplitudes, out phases, 0, values?.Length ?? 0);
        }

        /// <summary>
        /// Extracts all (n) the amplitudes and phases values to an separate
        /// arrays of primitives starting from the passed index.
        /// </summary>
        /// <param name="values">The <see cref="LantariaPolarValue"/> array to
        /// extract the amplitudes and phases from.</param>
        /// <param name="amplitudes">Passed out. The extracted (n) amplitudes.</param>
        /// <param name="phases">Passed out. The extracted (n) phases.</param>
        /// <param name="startIndex">The zero-based starting index to start copying from.</param>
        /// <param name="count">The (n) number of elements to copy.</param>
        /// <exception cref="ArgumentNullException">The given <paramref name="values"/> are null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The given <paramref name="startIndex"/> is less than zero or is greater then
        /// <see cref="Array.Length"/> -or- the given <paramref name="count"/> is less then zero
        /// or is greater then <see cref="Array.Length"/> - <paramref name="startIndex"/>.
        /// </exception>
        public static void ExtractPrimitives(this LantariaPolarValue[] values, out float[] amplitudes, out float[] phases,
            int startIndex, int count)
        {
            // The outputs are assigned only after the check passes, so they stay unset when an
            // exception is thrown.
            CheckArguments(values, startIndex, count);
            amplitudes = new float[count];
            phases = new float[count];
            if (count > 0)
            {
                unsafe
                {
                    // All three arrays are pinned together, and every source element is read once
                    // for both fields.
                    fixed (LantariaPolarValue* pValues = &values[startIndex])
                    fixed (float* pAmplitudes = &amplitudes[0])
                    fixed (float* pPhases = &phases[0])
                    {
                        var amPtr = pAmplitudes;
                        var phPtr = pPhases;
                        var valuesPtr = pValues;
                        for (var i = 0; i < count; i++)
                        {
                            *amPtr++ = (*valuesPtr).Amplitude;
                            *phPtr++ = (*valuesPtr).Phase;
                            // The source pointer moves once per element, after both fields have
                            // been copied.
                            valuesPtr++;
                        }
                    }
                }
            }
        }

        #endregion

        #region Argument check methods

        private static void CheckArguments<T>(T[] values)
        {
            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }
        }

        private static void CheckArguments<T>(T[] values, int startIndex, int count)
        {
            CheckArguments<T>(values);
            // startIndex may equal the length, which the count check below allows only with
            // count 0.
            if (startIndex < 0 || startIndex > values.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(startIndex));
            }

            // With startIndex not above the length, startIndex plus a non-negative count cannot
            // overflow before the comparison.
            if (count < 0 || (startIndex + count) > values.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(count));
            }
        }

        #endregion
    }
}
