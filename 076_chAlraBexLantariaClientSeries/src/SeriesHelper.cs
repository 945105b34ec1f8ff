using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    ///     Defines constants and methods relating to Chart Series.
    /// </summary>
    public static class SeriesHelper
    {
        /// <summary>
        ///     Auto compensation <see langword="default"/> decibel reference value. It is used when the decibel reference level "auto" is active and cannot compute the required value
        /// </summary>
        public const float DEFAULT_DECIBEL_AUTO_REFERENCE = 1;

        /// <summary>
        /// Largest fraction by which a circular index may stray past either end of the array; it is
        /// not referenced in the methods shown here.
        /// </summary>
        public const float MAX_CIRCULAR_INDEX_DERIVATION = 0.5f;

        /// <summary>
        ///     Computes the corresponding Full Scale Deviation (FSD) given a value, a minimum FSD value and a maximum FSD
        ///     value.<br />
        ///     Returns <see cref="Single.NaN" /> if <paramref name="minFsd" /> equals <paramref name="maxFsd" />.
        /// </summary>
        /// <param name="value"> The value.</param>
        /// <param name="minFsd"> The minimum FSD value.</param>
        /// <param name="maxFsd"> The maximum FSD value.</param>
        /// <returns>
        ///     <see cref="Single.NaN" /> if <paramref name="value" /> is <see cref="Single.NaN" />. A <see cref="Single" />
        ///     otherwise.
        /// </returns>
        public static float ComputeFsdValue(float value, float minFsd, float maxFsd)
        {
            // A zero span would divide by zero, so equal limits give NaN. Example: value 5, minFsd
            // 0, maxFsd 20 gives 25 percent; a value below minFsd gives a negative percentage.
            return float.IsNaN(value) || Equals(maxFsd, minFsd)
                ? float.NaN
                : (value - minFsd) * 100.0f / (maxFsd - minFsd);
        }

        /// <summary>
        ///     Gets the global <see cref="SeverityLevel" /> of two severity levels, which is the maximum of both.
        /// </summary>
        /// <param name="severityLevel1">The first severity level to compare.</param>
        /// <param name="severityLevel2">The second severity level to compare.</param>
        public static SeverityLevel GetGlobalSeverity(SeverityLevel severityLevel1, SeverityLevel severityLevel2)
        {
            // Both levels go through the list overload so that two-level and many-level calls
            // follow the same maximum rule.
            return GetGlobalSeverity(new[] { severityLevel1, severityLevel2 });
        }

        /// <summary>
        ///     Gets the alarm level of multiple alarms. Computes the maximum LANTARIA::SeverityLevel of all provided
        ///     <see cref="LantariaCommon.SeverityLevel" />.
        /// </summary>
        /// <param name="severityLevels">The list of severity levels.</param>
        public static SeverityLevel GetGlobalSeverity(IEnumerable<SeverityLevel> severityLevels)
        {
            // The sequence is materialised before the call, so a lazy query is enumerated once
            // here.
            return SeverityLevel.Max(severityLevels.ToArray());
        }

        /// <Summary>
        ///     Computes the slow roll compensated amplitude value and phase value from an amplitude value, a phase value, an
        ///     amplitude slow roll value a phase slow roll value.
        /// </Summary>
        /// <param name="amplitudeValue"> The amplitude value.</param>
        /// <param name="phaseValue">The phase value.</param>
        /// <param name="amplitudeSlowRollValue">The amplitude slow roll value.</param>
        /// <param name="phaseSlowRollValue">The phase slow roll value.</param>
        /// <param name="phaseUnit">The phase dimension unit.</param>
        /// <param name="compensatedAmplitudeValue">The slow roll compensated amplitude value.</param>
        /// <param name="compensatedPhaseValue">The slow roll compensated phase value.</param>
        /// <param name="phaseRectifier">The phase dimension rectifier.</param>
        public static void GetSlowRollCompensatedValue(float amplitudeValue, float phaseValue,
            float amplitudeSlowRollValue, float phaseSlowRollValue, Unit phaseUnit, Rectifier phaseRectifier,
            out float compensatedAmplitudeValue, out float compensatedPhaseValue)
        {
            // Both phases are brought to the reference unit first, because the rectifier
            // conversions below work on reference values.
            phaseValue = phaseUnit.ConvertToReference(phaseValue);
            phaseSlowRollValue = phaseUnit.ConvertToReference(phaseSlowRollValue);

            // A signed lag phase is moved to the all-positive lag form before the subtraction; the
            // same rectifier is mapped back after it, so the caller gets its own convention.
            if (Equals(phaseRectifier, SystemRectifierProvider.Phase.PhaseCosLagNegativeAndPositive))
            {
                phaseValue = phaseRectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLagAllPositive, phaseValue);
                phaseSlowRollValue = phaseRectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLagAllPositive,
                    phaseSlowRollValue);
            }
            else if (Equals(phaseRectifier, SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive))
            {
                // The lead convention is handled the same way, with its own all-positive form.
                phaseValue = phaseRectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLeadAllPositive, phaseValue);
                phaseSlowRollValue = phaseRectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLeadAllPositive,
                    phaseSlowRollValue);
            }

            // The polar value is built from radians, so both phases leave the reference unit here
            // and the result is brought back afterwards.
            phaseValue = SystemUnitsProvider.Units.Radian.ConvertFromReference(phaseValue);
            phaseSlowRollValue = SystemUnitsProvider.Units.Radian.ConvertFromReference(phaseSlowRollValue);

            var dataPointValue = new LantariaPolarValue(amplitudeValue, phaseValue);
            var slowRollDataPointValue = new LantariaPolarValue(amplitudeSlowRollValue, phaseSlowRollValue);
            // Slow roll is removed as a vector subtraction, not as separate amplitude and phase
            // differences. Example: 10 at 0 minus 4 at 0 gives 6 at 0, but 10 at 0 minus 4 at pi
            // gives 14 at 0.
            var compensatedDataPointValue = dataPointValue - slowRollDataPointValue;

            compensatedAmplitudeValue = compensatedDataPointValue.Amplitude;
            compensatedPhaseValue = compensatedDataPointValue.Phase;

            // The steps below undo the earlier conversions in reverse order: radian, then
            // rectifier, then the caller's unit.
            compensatedPhaseValue = SystemUnitsProvider.Units.Radian.ConvertToReference(compensatedPhaseValue);

            // This maps back only the two signed rectifiers converted above, so a phase is never
            // returned in a convention the caller did not use.
            if (Equals(phaseRectifier, SystemRectifierProvider.Phase.PhaseCosLagNegativeAndPositive))
            {
                compensatedPhaseValue =
                    SystemRectifierProvider.Phase.PhaseCosLagAllPositive.ConvertTo(phaseRectifier,
                        compensatedPhaseValue);
            }
            else if (Equals(phaseRectifier, SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive))
            {
                compensatedPhaseValue =
                    SystemRectifierProvider.Phase.PhaseCosLeadAllPositive.ConvertTo(phaseRectifier,
                        compensatedPhaseValue);
            }

            compensatedPhaseValue = phaseUnit.ConvertFromReference(compensatedPhaseValue);

        }


        /// <summary>
        ///     Gets the <paramref name="index" /> for the corresponding <paramref name="value" /> in a
        ///     <see cref="IList{T}" /> of float.
        /// </summary>
        /// <param name="value">The X data value.</param>
        /// <param name="array">The array containing data values.</param>
        /// <param name="index">The returned index.</param>
        /// <param name="snapToPoint">
        ///     If true, and the returned point is between two points, the nearest point is returned.<br />
        ///     If false and a between two points is matched, a double parseable to int is returned.
        /// </param>
        /// <returns>
        ///     A <see cref="IndexMode.OnDataPoint" /> if the actual value i contained in the array<br />
        ///     A <see cref="IndexMode.BetweenTwoPoints" /> if value is between two points.<br />
        ///     A <see cref="IndexMode.OutOfRange" /> when value is out of array range.
        /// </returns>
        public static IndexMode GetIndexFromArray(this float value, IList<float> array, out double index,
            bool snapToPoint = false)
        {
            // A null list yields OutOfRange with a NaN index rather than an exception.
            if (array == null)
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            // First we try to find an exact match
            int indexFound = array.IndexOf(value);
            // An exact match wins even if the same value appears again later; the first occurrence
            // is returned.
            if (indexFound >= 0)
            {
                index = indexFound;
                return IndexMode.OnDataPoint;
            }

            // No exact match found, so we try to find the two closest points
            index = double.NaN;

            // Fewer than two non-NaN values cannot form a segment to interpolate on.
            int count = array.Count;
            if (array.Count(v => !float.IsNaN(v)) < 2)
            {
                return IndexMode.OutOfRange;
            }

            var delta = float.MaxValue;
            // Every segment that brackets the value is checked, so non-monotonic data may match
            // several segments. The one whose end lies closest to the value is kept.
            for (int i = 0; i < count - 1; i++)
            {
                float current = array[i];
                float next = array[i + 1];
                // A segment that touches a NaN is a gap in the data and is never interpolated
                // across.
                if (float.IsNaN(current) || float.IsNaN(next))
                {
                    continue;
                }

                // Checks if value is between current and next. 
                if (((current < value && next > value) || (current > value && next < value)) == false)
                {
                    continue;
                }

                var left = (float)Math.Abs(current - value);
                if (left < delta)
                {
                    delta = left;
                    // The fraction runs from current. Example: current 10, next 20, value 13 gives
                    // index i + 0.3.
                    index = i + left / (float)Math.Abs(current - next);
                }

                var right = (float)Math.Abs(next - value);
                if (right < delta)
                {
                    delta = right;
                    // The same position is measured from the next end, so whichever end is nearer
                    // decides, and the result is still the fraction along the segment.
                    index = i + (1 - right / (float)Math.Abs(current - next));
                }
            }

            // Delta stays at MaxValue only when no segment bracketed the value.
            IndexMode indexMode = delta < float.MaxValue ? IndexMode.BetweenTwoPoints : IndexMode.OutOfRange;
            if (snapToPoint && indexMode == IndexMode.BetweenTwoPoints)
            {
                // Ties go to the even index, so 2.5 snaps to 2 and 3.5 snaps to 4.
                index = Math.Round(index, MidpointRounding.ToEven);
                indexMode = IndexMode.OnDataPoint;
            }

            return indexMode;
        }

        /// <summary>
        ///     Gets the <paramref name="index" /> for the corresponding <paramref name="value" /> in an array of float.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="array">The array to work on.</param>
        /// <param name="beginLimitIndex">Beginning index in the array.</param>
        /// <param name="endLimitIndex">End index in the array.</param>
        /// <param name="index">The returned index.</param>
        /// <param name="snapToPoint">
        ///     If true, and the returned point is between two points, the nearest point is returned.<br />
        ///     If false and a between two points is matched, a double parseable to int is returned.
        /// </param>
        /// <returns>
        ///     A <see cref="IndexMode.OnDataPoint" /> if the actual value i contained in the array<br />
        ///     A <see cref="IndexMode.BetweenTwoPoints" /> if value is between two points.<br />
        ///     A <see cref="IndexMode.OutOfRange" /> when value is out of array range.
        /// </returns>
        public static IndexMode GetIndexFromArray(float value, float[] array, int beginLimitIndex, int endLimitIndex,
            out double index, bool snapToPoint = false)
        {
            // The range is inclusive at both ends and must hold at least two points. A null array
            // is not checked here.
            if (beginLimitIndex < 0 || beginLimitIndex >= endLimitIndex || endLimitIndex >= array.Length)
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            int length = endLimitIndex - beginLimitIndex + 1;
            var arrayToSearchIn = new float[length];
            // The search runs on a copy of the range, so the index it returns is relative to
            // beginLimitIndex and is shifted back below.
            Array.Copy(array, beginLimitIndex, arrayToSearchIn, 0, length);

            IndexMode returnedIndex = GetIndexFromArray(value, arrayToSearchIn, out index, snapToPoint);
            if (returnedIndex != IndexMode.OutOfRange)
            {
                // The NaN index of OutOfRange is left unshifted.
                index += beginLimitIndex;
            }

            return returnedIndex;
        }

        /// <summary>
        ///     Gets the <paramref name="index" /> for the corresponding <paramref name="value" /> in an array of timestamp.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="array">The array to work on.</param>
        /// <param name="beginLimitIndex">Beginning index in the array.</param>
        /// <param name="endLimitIndex">End index in the array.</param>
        /// <param name="index">The returned index.</param>
        /// <param name="snapToPoint">
        ///     If true, and the returned point is between two points, the nearest point is returned.<br />
        ///     If false and a between two points is matched, a double parseable to int is returned.
        /// </param>
        /// <returns>
        ///     A <see cref="IndexMode.OnDataPoint" /> if the actual value i contained in the array<br />
        ///     A <see cref="IndexMode.BetweenTwoPoints" /> if value is between two points.<br />
        ///     A <see cref="IndexMode.OutOfRange" /> when value is out of array range.
        /// </returns>
        public static IndexMode GetIndexFromArray(DateTime value, DateTime[] array, int beginLimitIndex,
            int endLimitIndex, out double index, bool snapToPoint = false)
        {
            // The same inclusive-range rules apply as for the float overload.
            if (beginLimitIndex < 0 || beginLimitIndex >= endLimitIndex || endLimitIndex >= array.Length)
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            int length = endLimitIndex - beginLimitIndex + 1;
            var arrayToSearchIn = new DateTime[length];
            Array.Copy(array, beginLimitIndex, arrayToSearchIn, 0, length);

            IndexMode returnedIndexMode = GetIndexFromArray(value, arrayToSearchIn, out index, snapToPoint);
            if (returnedIndexMode != IndexMode.OutOfRange)
            {
                // The index is shifted back to full-array coordinates only when something was
                // found.
                index += beginLimitIndex;
            }

            return returnedIndexMode;
        }

        /// <summary>
        ///     Gets the <paramref name="index" /> for the corresponding <paramref name="value" /> in a
        ///     <see cref="IList{T}" /> of <see cref="long" />.
        /// </summary>
        /// <param name="value">The X data value.</param>
        /// <param name="array">The array containing data values.</param>
        /// <param name="index">The returned index.</param>
        /// <param name="snapToPoint">
        ///     If true, and the returned point is between two points, the nearest point is returned.<br />
        ///     If false and a between two points is matched, a double parseable to int is returned.
        /// </param>
        /// <returns>
        ///     A <see cref="IndexMode.OnDataPoint" /> if the actual value i contained in the array<br />
        ///     A <see cref="IndexMode.BetweenTwoPoints" /> if value is between two points.<br />
        ///     A <see cref="IndexMode.OutOfRange" /> when value is out of array range.
        /// </returns>
        public static IndexMode GetIndexFromArray(this long value, IList<long> array, out double index,
            bool snapToPoint = false)
        {
            // First we try to find an exact match
            int indexFound = array.IndexOf(value);
            // There is no null check here, unlike the float overload; a null list throws on
            // IndexOf.
            if (indexFound >= 0)
            {
                index = indexFound;
                return IndexMode.OnDataPoint;
            }

            // No precise match found, so we try to find the two closest points
            index = double.NaN;

            int count = array.Count;
            // No NaN filtering is needed, since long values cannot be NaN.
            if (array.Count < 2)
            {
                return IndexMode.OutOfRange;
            }

            long delta = long.MaxValue;
            for (var i = 0; i < count - 1; i++)
            {
                long current = array[i];
                long next = array[i + 1];

                // Checks if value is between current and next. 
                if (((current < value && next > value) || (current > value && next < value)) == false)
                {
                    continue;
                }

                // The subtraction is done in long, so values far apart can overflow before
                // Math.Abs.
                long left = Math.Abs(current - value);
                if (left < delta)
                {
                    delta = left;
                    // The division is done in double so that the fraction is not cut to zero by
                    // integer division.
                    index = i + left / ((double)Math.Abs(current - next));
                }

                long right = Math.Abs(next - value);
                if (right < delta)
                {
                    delta = right;
                    index = i + (1 - right / ((double)Math.Abs(current - next)));
                }
            }

            // This uses the same sentinel rule as the float overload, with long.MaxValue as the
            // sentinel.
            IndexMode indexMode = delta < long.MaxValue ? IndexMode.BetweenTwoPoints : IndexMode.OutOfRange;
            if (snapToPoint && indexMode == IndexMode.BetweenTwoPoints)
            {
                index = Math.Round(index, MidpointRounding.ToEven);
                indexMode = IndexMode.OnDataPoint;
            }

            return indexMode;
        }

        /// <summary>
        ///     Gets the <paramref name="index" /> for the corresponding <paramref name="value" /> in a
        ///     <see cref="IList{T}" /> of <see cref="DateTime" />.
        /// </summary>
        /// <param name="value">The X data value.</param>
        /// <param name="array">The array containing data values.</param>
        /// <param name="index">The returned index.</param>
        /// <param name="snapToPoint">
        ///     If true, and the returned point is between two points, the nearest point is returned.<br />
        ///     If false and a between two points is matched, a double parseable to int is returned.
        /// </param>
        /// <returns>
        ///     A <see cref="IndexMode.OnDataPoint" /> if the actual value i contained in the array<br />
        ///     A <see cref="IndexMode.BetweenTwoPoints" /> if value is between two points.<br />
        ///     A <see cref="IndexMode.OutOfRange" /> when value is out of array range.
        /// </returns>
        public static IndexMode GetIndexFromArray(DateTime value, IList<DateTime> array, out double index,
            bool snapToPoint = false)
        {
            // First we try to find an exact match
            int indexFound = array.IndexOf(value);
            // DateTime equality compares ticks only, so the same instant with a different Kind
            // still matches.
            if (indexFound >= 0)
            {
                index = indexFound;
                return IndexMode.OnDataPoint;
            }

            // No precise match found, so we try to find the two closest points
            index = double.NaN;

            int count = array.Count;
            if (array.Count < 2)
            {
                return IndexMode.OutOfRange;
            }

            // Distances are kept in seconds as a double, so sub-second positions keep their
            // fraction.
            var delta = double.MaxValue;
            for (var i = 0; i < count - 1; i++)
            {
                DateTime current = array[i];
                DateTime next = array[i + 1];

                // Checks if value is between current and next. 
                if (((current < value && next > value) || (current > value && next < value)) == false)
                {
                    continue;
                }

                double left = Math.Abs((current - value).TotalSeconds);
                if (left < delta)
                {
                    delta = left;
                    // Example: points at 0 s and 10 s with a value at 4 s give index i + 0.4.
                    index = i + left / Math.Abs((current - next).TotalSeconds);
                }

                double right = Math.Abs((next - value).TotalSeconds);
                if (right < delta)
                {
                    delta = right;
                    index = i + (1 - right / Math.Abs((current - next).TotalSeconds));
                }
            }

            // A value outside the covered time span stays OutOfRange with a NaN index.
            IndexMode indexMode = delta < double.MaxValue ? IndexMode.BetweenTwoPoints : IndexMode.OutOfRange;
            if (snapToPoint && indexMode == IndexMode.BetweenTwoPoints)
            {
                index = Math.Round(index, MidpointRounding.ToEven);
                indexMode = IndexMode.OnDataPoint;
            }

            return indexMode;
        }

        /// <summary>
        ///     Gets the index that corresponds to a value contained in a main array, taking into account a value contained on a
        ///     secondary array.
        ///     This method is usefull for example to compute the index of an amplitude, computing the compensated amplitude
        ///     values as the main array and the 2X revolution amplitude values as the secondary array.
        /// </summary>
        /// <param name="mainValue">The value of the main array to search the index for.</param>
        /// <param name="mainArray">The main array.</param>
        /// <param name="secondaryValue">
        ///     The value of the secondary array that might act as a supporting point of the index that
        ///     will be returned.
        /// </param>
        /// <param name="secondaryArray">The secondary array.</param>
        /// <param name="index">The returned index.</param>
        /// <param name="snapToPoint">
        ///     If true, and the returned point is between two points, the nearest point is returned.<br />
        ///     If false and a between two points is matched, a double parseable to int is returned.
        /// </param>
        public static IndexMode GetIndexFrom2Arrays(this float mainValue, IList<float> mainArray, long secondaryValue,
            IList<long> secondaryArray, out double index, bool snapToPoint = false)
        {
            // The secondary value resolves duplicates in the main array. Only the first secondary
            // match is tried, and it counts only if the main value there agrees within tolerance;
            // otherwise a plain search on the main array is used.
            int indexFound = secondaryArray.IndexOf(secondaryValue);
            // The secondary index is used directly on mainArray, so both lists must be aligned and
            // mainArray must be at least as long.
            if (indexFound >= 0 && mainArray[indexFound].AlmostEquals(mainValue))
            {
                index = indexFound;
                return IndexMode.OnDataPoint;
            }

            return GetIndexFromArray(mainValue, mainArray, out index, snapToPoint);
        }

        /// <summary>
        ///     Gets the value corresponding to the index of a list of values.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="values">The values</param>
        /// <param name="returnValue">The returned value.</param>
        /// <returns>
        ///     <see langword="true" /> if <paramref name="values" /> are not null and <paramref name="index" /> is greater than
        ///     zero.
        /// </returns>
        public static bool GetValueFromIndex(this double index, IList<float> values, out float returnValue)
        {
            // The NaN check matters because comparisons with NaN are all false, so the range tests
            // alone would let a NaN index through.
            if (values == null || index > values.Count - 1 || index < 0 || double.IsNaN(index))
            {
                returnValue = float.NaN;
                return false;
            }

            // Case where value is between two points.
            if (index.HasDecimals())
            {
                // A fractional index blends the two neighbours. Example: index 2.25 on values 8
                // and 12 gives 9.
                var floorIndex = (int)index;
                int ceilingIndex = floorIndex + 1;
                float min = values[floorIndex];
                float max = values[ceilingIndex];
                // No value is made up across a gap; a NaN neighbour makes the result unavailable.
                if (float.IsNaN(min) || float.IsNaN(max))
                {
                    returnValue = float.NaN;
                    return false;
                }

                returnValue = (float)LantariaMath.Interpolate(index, floorIndex, ceilingIndex, min, max);
                return true;
            }

            // Str data point
            float resultValue = values[(int)index];
            if (float.IsNaN(resultValue))
            {
                returnValue = float.NaN;
                return false;
            }

            returnValue = resultValue;
            return true;
        }

        /// <summary>
        ///     Gets the angle corresponding to teh index of a list a values.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="values">The values.</param>
        /// <param name="returnValue">The returned value.</param>
        /// <param name="phaseSeriesDimension">phaseSeriesDimension</param>
        /// <returns>
        ///     <see langword="true" /> if <paramref name="values" /> are not null and <paramref name="index" /> is greater than
        ///     zero.
        /// </returns>
        public static bool GetAngleFromIndex(double index, IList<float> values, out float returnValue, ISeriesDimensionFloat phaseSeriesDimension)
        {

            // This uses the same bounds and NaN rules as GetValueFromIndex.
            if (values == null || index > values.Count - 1 || index < 0 || double.IsNaN(index))
            {
                returnValue = float.NaN;
                return false;
            }

            // Case where the value is between two points.
            if (index.HasDecimals())
            {
                var floorIndex = (int)index;
                var ceilingIndex = floorIndex + 1;
                var min = values[floorIndex];
                var max = values[ceilingIndex];

                if (float.IsNaN(min) || float.IsNaN(max))
                {
                    returnValue = float.NaN;
                    return false;
                }

                // To compute cursor tooltip value for phase degree and seriesRotation 180/360 => we do not need to remove any pi modulo
                float shortestAngleMagnitude = LantariaMath.CalculateDifferenceBetweenAngles(phaseSeriesDimension.Unit, min, max);
                // The upper end is replaced by min plus the signed shortest difference, and the
                // result may fall outside the display range until it is wrapped below.
                max = min + shortestAngleMagnitude;
                returnValue = (float)LantariaMath.Interpolate(index, floorIndex, ceilingIndex, min, max);
                // One full turn is expressed in the dimension's unit, so the wrap works for
                // degrees and radians alike.
                var _360DegValue = phaseSeriesDimension.Unit.ConvertFromReference((float)(2 * Math.PI));
                // The result is folded into the display range by whole turns. This assumes the
                // range spans at least one turn, or the loops may fight each other.
                while (returnValue > phaseSeriesDimension.FullDisplayRange.Max)
                {
                    returnValue -= _360DegValue;
                }

                while (returnValue < phaseSeriesDimension.FullDisplayRange.Min)
                {
                    returnValue += _360DegValue;
                }

                return true;
            }

            // Str data point
            float resultValue = values[(int)index];
            if (float.IsNaN(resultValue))
            {
                returnValue = float.NaN;
                return false;
            }

            returnValue = resultValue;
            return true;
        }

        /// <summary>
        ///     Gets the index corresponding to a phase and an amplitude cursor value on phase and amplitude arrays.
        ///     This method is usefull to compute the index of a 1X rotation amplitude or N bode amplitude in phase mounted.
        /// </summary>
        /// <param name="phaseOcm">The orthogonal phase value.</param>
        /// <param name="amplitudeCm">The compensated amplitude value.</param>
        /// <param name="phaseValues">The phase values</param>
        /// <param name="amplitudeValues">The amplitude values.</param>
        /// <param name="phaseDimensionUnit">The phase dimension unit.</param>
        /// <param name="index">The returned index</param>
        /// <returns>
        ///     <see cref="IndexMode.OnDataPoint" /> when a datapoint is found<br />
        ///     <see cref="IndexMode.BetweenTwoPoints" /> when the index has decimals.<br />
        ///     <see cref="IndexMode.OutOfRange" /> when no index has been found.
        /// </returns>
        public static IndexMode GetIndexFromPhaseAndAmplitude(float phaseOcm, float amplitudeCm, float[] phaseValues,
            float[] amplitudeValues, Unit phaseDimensionUnit, out double index)
        {
            // If no crossing is found, the method returns OutOfRange with index 0, not NaN.
            IndexMode indexMode = IndexMode.OutOfRange;
            index = 0;

            IEnumerable<double> indexesWhereButterflyCrossesCursor =
                GetIndexesFromArrayWhereCursorCrossesCurve(phaseOcm, phaseValues, phaseDimensionUnit);
            var closestValue = double.MaxValue;

            // The phase may cross the cursor several times; the crossing whose amplitude is
            // closest to amplitudeCm is chosen.
            foreach (double currentIndex in indexesWhereButterflyCrossesCursor)
            {
                double tmpClosestValue;
                IndexMode pointIndexMode;
                // A whole index is an exact phase hit, so the stored amplitude is compared
                // directly.
                if ((int)currentIndex == currentIndex)
                {
                    tmpClosestValue = Math.Abs(amplitudeValues.ElementAt((int)currentIndex) - amplitudeCm);
                    pointIndexMode = IndexMode.OnDataPoint;
                }
                else
                {
                    // Both arrays are read at the same positions, so they must have the same
                    // length and order.
                    float minAmplitudeValue = amplitudeValues.ElementAt((int)currentIndex);
                    float minPhaseValue = phaseValues.ElementAt((int)currentIndex);
                    float maxAmplitudeValue = amplitudeValues.ElementAt((int)currentIndex + 1);
                    float maxPhaseValue = phaseValues.ElementAt((int)currentIndex + 1);

                    // OT1 Phase º to radian
                    double delPhiR =
                        Math.Abs(LantariaMath.CalculateDifferenceBetweenAngles(phaseDimensionUnit, minPhaseValue,
                            maxPhaseValue) * Math.PI / 180);

                    double delPhiU =
                        Math.Abs(LantariaMath.CalculateDifferenceBetweenAngles(phaseDimensionUnit, minPhaseValue,
                            phaseOcm) * Math.PI / 180);
                    // LAW OF COSINES
                    double c = Math.Sqrt(Math.Pow(minAmplitudeValue, 2) + Math.Pow(maxAmplitudeValue, 2) -
                                         2 * minAmplitudeValue * maxAmplitudeValue *
                                         Math.Cos(delPhiR));
                    // Beta is the triangle's angle at the first point. Equal points give c = 0,
                    // and this yields NaN.
                    double beta = Math.Acos((Math.Pow(c, 2) + Math.Pow(minAmplitudeValue, 2) -
                                             Math.Pow(maxAmplitudeValue, 2)) /
                                            (2 * c * minAmplitudeValue));
                    double alpha = Math.PI - delPhiU - beta;
                    // LAW OF SINES
                    tmpClosestValue =
                        Math.Abs(minAmplitudeValue * Math.Sin(beta) / Math.Sin(alpha) - amplitudeCm);
                    pointIndexMode = IndexMode.BetweenTwoPoints;
                }

                // With strict improvement, the earliest crossing wins a tie. A NaN distance never
                // replaces a candidate.
                if (tmpClosestValue >= closestValue)
                {
                    continue;
                }

                closestValue = tmpClosestValue;
                index = currentIndex;
                indexMode = pointIndexMode;
            }

            return indexMode;
        }

        /// <summary>
        ///     Gets the value corresponding to a given index, for circular array. This is useful to perform calculations that
        ///     need intermediate points between
        ///     both ends.
        /// </summary>
        /// <param name="index">The index on the array.</param>
        /// <param name="values">The circular values array.</param>
        /// <param name="returnValue">The returned value.</param>
        /// <returns>True if return has a value, False otherwise.</returns>
        public static bool GetValueFromCircularIndex(double index, IList<float> values, out float returnValue)
        {
            // Passing null for the range tells the core method to use plain linear interpolation,
            // with no wrap-around correction.
            return GetValueFromCircularIndex(index, values, null, null, null, out returnValue);
        }

        /// <summary>
        ///     Gets the value corresponding to a given index, for circular array. This is useful to perform calculations that
        ///     need intermediate points between
        ///     both ends.
        /// </summary>
        /// <param name="index">The index on the array.</param>
        /// <param name="values">The circular values array.</param>
        /// <param name="areValuesIncreasing">Circular array is increasing.</param>
        /// <param name="rangeBegin">First value of the circular array.</param>
        /// <param name="rangeEnd">Last value of the circular array.</param>
        /// <param name="returnValue">The returned value.</param>
        /// <returns>True if return has a value, False otherwise.</returns>
        public static bool GetValueFromCircularIndex(double index, IList<float> values, bool areValuesIncreasing,
            float rangeBegin, float rangeEnd, out float returnValue)
        {
            // Boxing the arguments chooses the private nullable overload, which then applies the
            // wrap correction.
            return GetValueFromCircularIndex(index, values, areValuesIncreasing, rangeBegin,
                (float?)rangeEnd, out returnValue);
        }

        /// <summary>
        ///     Gets the <paramref name="index" /> for the corresponding <paramref name="value" /> in a circular
        ///     <see cref="IList{T}" /> of float, taking into account the segments wrapping around both ends.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="array">The circular values array.</param>
        /// <param name="areValuesIncreasing">Circular array is increasing.</param>
        /// <param name="rangeBegin">First value of the circular range.</param>
        /// <param name="rangeEnd">Last value of the circular range.</param>
        /// <param name="index">The returned index.</param>
        /// <returns>
        ///     A <see cref="IndexMode.OnDataPoint" /> if the actual value i contained in the array<br />
        ///     A <see cref="IndexMode.BetweenTwoPoints" /> if value is between two points.<br />
        ///     A <see cref="IndexMode.OutOfRange" /> when value is out of array range.
        /// </returns>
        public static IndexMode GetCircularIndexFromArray(float value, IList<float> array, bool areValuesIncreasing,
            float rangeBegin, float rangeEnd, out double index)
        {
            // A NaN value is rejected early, since IndexOf and the comparisons could never place
            // it.
            if (array == null || float.IsNaN(value))
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            // First we try to find an exact match
            int indexFound = array.IndexOf(value);
            if (indexFound >= 0)
            {
                index = indexFound;
                return IndexMode.OnDataPoint;
            }

            // No exact match found, so we try to find the two closest points
            index = double.NaN;

            int count = array.Count;
            // At least two valid points are needed before the extreme values and the wrap gap mean
            // anything.
            if (array.Count(v => !float.IsNaN(v)) < 2)
            {
                return IndexMode.OutOfRange;
            }

            var delta = float.MaxValue;
            // The extreme values locate where the data wraps; the space beyond them to the range
            // limits is treated as one extra segment.
            int indexOfMax = array.IndexOfMax(0, array.Count - 1);
            int indexOfMin = array.IndexOfMin(0, array.Count - 1);
            // The wrap gap is the distance across the seam. Example: range 0 to 360 with data from
            // 10 to 350 gives 10 + 10 = 20.
            float wrapGap = rangeEnd - array[indexOfMax] + array[indexOfMin] - rangeBegin;

            // Value lies between the range begin and the smallest value
            if (value < array[indexOfMin])
            {
                if (value > rangeBegin)
                {
                    // A virtual segment from min minus wrapGap to min is searched, so the index
                    // falls between the max point and the min point across the seam.
                    IndexMode lowerIndexMode = GetIndexFromArray(value,
                        new[] { array[indexOfMin] - wrapGap, array[indexOfMin] }, out index);
                    // The result can be negative or past the last index. The circular value lookup
                    // accepts such positions.
                    index = areValuesIncreasing ? indexOfMin - (1 - index) : indexOfMin + (1 - index);
                    return lowerIndexMode;
                }

                return IndexMode.OutOfRange;
            }

            // Value lies between the greatest value and the range end
            if (value > array[indexOfMax])
            {
                if (value < rangeEnd)
                {
                    // The seam segment is built upward from the max point for values above the
                    // largest sample.
                    IndexMode upperIndexMode = GetIndexFromArray(value,
                        new[] { array[indexOfMax], array[indexOfMax] + wrapGap }, out index);
                    index = areValuesIncreasing ? indexOfMax + index : indexOfMax - index;
                    return upperIndexMode;
                }

                return IndexMode.OutOfRange;
            }

            for (int i = 0; i < count; i++)
            {
                float current = array[i];
                // The last point is joined to the first, so the seam segment is also looked at.
                float next = i == count - 1 ? array[0] : array[i + 1];
                if (float.IsNaN(current) || float.IsNaN(next))
                {
                    continue;
                }

                // Checks if value is between current and next. 
                if (((current < value && next > value) || (current > value && next < value)) == false)
                {
                    continue;
                }

                // Skips the segment where the values wrap around
                if (areValuesIncreasing && current > next && value > next)
                {
                    continue;
                }

                if (!areValuesIncreasing && next > current && value > current)
                {
                    continue;
                }

                var left = Math.Abs(current - value);
                if (left < delta)
                {
                    delta = left;
                    index = i + left / Math.Abs(current - next);
                }

                var right = Math.Abs(next - value);
                if (right < delta)
                {
                    delta = right;
                    index = i + (1 - right / Math.Abs(current - next));
                }
            }

            // Snapping is not offered here, unlike the plain search.
            return delta < float.MaxValue ? IndexMode.BetweenTwoPoints : IndexMode.OutOfRange;
        }

        /// <summary>
        ///     Gets the timestamp corresponding to the index of a list of timestamps.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="values">The timestamps.</param>
        /// <param name="value">The returned timestamp.</param>
        /// <returns>
        ///     <see langword="true" /> if <paramref name="values" /> are not null and <paramref name="index" /> is within
        ///     the list.
        /// </returns>
        public static bool GetValueFromIndex(this double index, IList<DateTime> values, out DateTime value)
        {
            // A failure returns default(DateTime), so callers must check the result, not the
            // value.
            if (values == null || index > values.Count - 1 || index < 0 || double.IsNaN(index))
            {
                value = default(DateTime);
                return false;
            }

            // Case where value is between two points.
            if (index.HasDecimals())
            {
                var floorIndex = (int)index;
                int ceilingIndex = floorIndex + 1;
                DateTime min = values[floorIndex];
                DateTime max = values[ceilingIndex];
                // There is no NaN check, because a DateTime has no missing-value marker.
                value = LantariaMath.Interpolate(index, floorIndex, ceilingIndex, min, max);
                return true;
            }

            value = values[(int)index];
            return true;
        }

        /// <summary>
        ///     Gets the reference level to be used with Decibels, following the needs from all these series dimensions (auto or
        ///     manual ref level).
        /// </summary>
        /// <param name="seriesDimensions">All seriesdimensions from a chart.</param>
        /// <param name="unit">Returned unit for the reference level.</param>
        /// <returns>
        ///     Returns NaN if there is no dimension of type
        ///     <see cref="SeriesDimensionType.Amplitude" />. <see cref="DEFAULT_DECIBEL_AUTO_REFERENCE" /> if the first
        ///     <see cref="SeriesDimension" /> of type <see cref="SeriesDimensionType.Amplitude" /> has its
        ///     <see cref="IDecibelReferenceLevel.UseDecibelsAutoReferenceLevel" /> to True. Returns its manual reference
        ///     level otherwise.
        /// </returns>
        public static float GetDecibelReferenceLevel(IEnumerable<ISeriesDimension> seriesDimensions, out Unit unit)
        {

            // Only the concrete SeriesDimensionFloat type is picked up; other
            // ISeriesDimensionFloat implementations are ignored.
            IEnumerable<ISeriesDimensionFloat> amplitudeSeriesDimensions = seriesDimensions.OfType<SeriesDimensionFloat>().Where(d => Equals(d.DimensionType, SeriesDimensionType.Amplitude));
            if (!amplitudeSeriesDimensions.Any())
            {
                unit = null;
                return float.NaN;
            }

            // Only the first amplitude dimension decides the reference for the whole chart.
            ISeriesDimensionFloat firstAmplitudeSeriesDimension = amplitudeSeriesDimensions.First();
            unit = firstAmplitudeSeriesDimension.Unit;
            if (!firstAmplitudeSeriesDimension.UseDecibelsAutoReferenceLevel)
                return firstAmplitudeSeriesDimension.DecibelsManualReferenceLevel;

            // In auto mode the unit is still returned, with the fixed default reference.
            return DEFAULT_DECIBEL_AUTO_REFERENCE;

        }
        /// <summary>
        ///     Gets the value and the fsd value for the given <paramref name="dimension" />.
        /// </summary>
        /// <param name="preferredRectifier">The preferred <see cref="Rectifier" />.</param>
        /// <param name="dimension">The <see cref="ISeriesDimension" />.</param>
        /// <param name="dataItemValues">The computed data item values.</param>
        /// <param name="values">The returned value.</param>
        /// <param name="fsdValues">The returned fsd value.</param>
        public static void GetValues(Rectifier preferredRectifier, ISeriesDimensionFloat dimension,
            float[] dataItemValues, out float[] values, out float[] fsdValues)
        {

            // Converted values come from the dimension, but the FSD values are computed from the
            // raw input values.
            values = dimension.ConvertValues(dataItemValues, preferredRectifier);
            var valueCount = dataItemValues.Length;
            fsdValues = new float[valueCount];
            if (valueCount == 0)
            {
                return;
            }

            unsafe
            {
                // Taking the address of element 0 throws on an empty array, so empty input returns
                // before this block.
                fixed (float* valuesRaw = &dataItemValues[0])
                {
                    fixed (float* fsdValuesRaw = &fsdValues[0])
                    {
                        float* valuesRawPtr = valuesRaw;
                        float* fsdValuesRawPtr = fsdValuesRaw;
                        for (var valueIndex = 0; valueIndex < valueCount; valueIndex++)
                        {
                            *fsdValuesRawPtr++ = dimension.ComputeFsdValueFromRawValue(*valuesRawPtr++);
                        }
                    }
                }
            }

        }

        /// <summary>
        ///     Gets the value corresponding to a given index, for circular array. This is useful to perform calculations that
        ///     need intermediate points between
        ///     both ends.
        /// </summary>
        /// <param name="index">The index on the array.</param>
        /// <param name="values">The circular values array.</param>
        /// <param name="areValuesIncreasing">Circular array is increasing.</param>
        /// <param name="rangeBegin">First value of the circular array.</param>
        /// <param name="rangeEnd">Last value of the circular array.</param>
        /// <param name="returnValue">The returned value.</param>
        /// <returns>True if return has a value, False otherwise.</returns>
        private static bool GetValueFromCircularIndex(double index, IList<float> values, bool? areValuesIncreasing,
            float? rangeBegin, float? rangeEnd, out float returnValue)
        {
            // Case of null values
            if (values == null || double.IsNaN(index))
            {
                // An empty list is not caught here and fails on the first element read.
                returnValue = float.NaN;
                return false;
            }

            if (areValuesIncreasing.HasValue)
            {
                // Wrap correction needs both range limits; passing only a direction is a caller
                // error.
                if (rangeBegin == null || rangeEnd == null)
                {
                    throw new ArgumentException("rangeBegin and rangeEnd must not be null when " + nameof(areValuesIncreasing) + " is not null");
                }
            }

            if (index.HasDecimals())
            {
                float minValue;
                float maxValue;
                var floorIndex = (int)index;
                var ceilingIndex = floorIndex + 1;
                // A negative fraction lies on the seam segment, from the last point to the first.
                if (index < 0)
                {
                    minValue = values[values.Count - 1];
                    maxValue = values[0];
                    // With floor -1 and ceiling 0, an index of -0.5 interpolates halfway from the
                    // last value to the first.
                    floorIndex = -1; // to be able to start interpolation back from last point (floorIndex+1)
                    ceilingIndex = 0;
                }
                else if (index > values.Count - 1)
                {
                    // Above the last index the same seam pair is used, with the normal floor and
                    // ceiling positions.
                    minValue = values[values.Count - 1];
                    maxValue = values[0];
                }
                else
                {
                    minValue = values[floorIndex];
                    maxValue = values[ceilingIndex];
                }

                if (float.IsNaN(minValue) || float.IsNaN(maxValue))
                {
                    returnValue = float.NaN;
                    return false;
                }

                // Plain interpolation is used when no wrap is known or the pair already follows
                // the stated direction.
                if (!areValuesIncreasing.HasValue || (minValue < maxValue && areValuesIncreasing.Value) ||
                    (minValue > maxValue && !areValuesIncreasing.Value))
                {
                    returnValue = (float)LantariaMath.Interpolate(index, floorIndex, ceilingIndex, minValue, maxValue);
                    return true;
                }

                // This is the width of the circular range. It is added to one end so that
                // interpolation runs across the seam.
                float maxIndex = rangeEnd.Value - rangeBegin.Value;
                if (areValuesIncreasing.Value)
                {
                    // Example: range 0 to 360 with values 350 then 10 makes the ends 350 and 370;
                    // halfway gives 360, and the modulo gives 0.
                    maxValue = maxValue + maxIndex;
                    returnValue =
                        (float)LantariaMath.Interpolate(index, floorIndex, ceilingIndex, minValue, maxValue) %
                        rangeEnd.Value;
                    // An exact 0 is mapped to a range limit, picked by the side of the seam the
                    // index is on.
                    if (returnValue.Equals(0))
                    {
                        returnValue = index > values.Count - 1 ? rangeEnd.Value : rangeBegin.Value;
                    }
                    else if (returnValue < minValue)
                    {
                        // Values that wrap below minValue are shifted by rangeBegin; the modulo
                        // assumes a range starting at 0.
                        returnValue = returnValue + rangeBegin.Value;
                    }
                }
                else
                {
                    // For decreasing data the range is added to the first end instead.
                    returnValue =
                        (float)
                            LantariaMath.Interpolate(index, floorIndex, ceilingIndex, minValue + maxIndex, maxValue) %
                        rangeEnd.Value;
                    if (returnValue.Equals(0))
                    {
                        returnValue = index > values.Count - 1 ? rangeBegin.Value : rangeEnd.Value;
                    }
                    else if (returnValue < minValue)
                    {
                        returnValue = returnValue + rangeBegin.Value;
                    }
                }

                return true;
            }

            // Whole indexes just past either end wrap to the opposite end; other out-of-range
            // whole indexes throw.
            if (index.Equals(values.Count))
            {
                returnValue = values[0];
                return true;
            }

            if (index.Equals(-1))
            {
                returnValue = values[values.Count - 1];
                return true;
            }

            returnValue = values[(int)index];
            return true;
        }

        /// <summary>
        ///     Gets all indexes where a phase cursor value crosses a phase dimension value array.
        /// </summary>
        /// <param name="phase">The phase value.</param>
        /// <param name="array">The dimension value array.</param>
        /// <param name="phaseDimensionUnit">The phase dimension unit</param>
        /// <returns>Returns a list of indexes.</returns>
        private static IEnumerable<double> GetIndexesFromArrayWhereCursorCrossesCurve(float phase, float[] array,
            Unit phaseDimensionUnit)
        {
            var indexes = new List<double>();

            if (array == null)
            {
                return indexes;
            }

            int length = array.Length;
            for (var i = 0; i < (length - 1); i++)
            {
                float current = array.ElementAt(i);
                float next = array.ElementAt(i + 1);

                if (float.IsNaN(current) || float.IsNaN(next))
                {
                    continue;
                }

                // All differences are signed shortest angles, so a crossing is found even across
                // the 0 and 360 seam.
                float deltaCurrentToNext = LantariaMath.CalculateDifferenceBetweenAngles(phaseDimensionUnit, current, next);
                float deltaCurrentToPhase =
                    LantariaMath.CalculateDifferenceBetweenAngles(phaseDimensionUnit, current, phase);
                float deltaPhaseToNext = LantariaMath.CalculateDifferenceBetweenAngles(phaseDimensionUnit, phase, next);

                // A segment is kept when all three differences share a sign, or when none is
                // positive; this means the phase lies on the arc from current to next.
                if (!(deltaCurrentToNext >= 0) || !(deltaCurrentToPhase >= 0) || !(deltaPhaseToNext >= 0))
                {
                    if (
                        (deltaCurrentToNext > 0 || deltaCurrentToPhase > 0 || deltaPhaseToNext > 0))
                    {
                        continue;
                    }
                }

                // A flat segment (zero difference) counts as a crossing at its start.
                float partialIndex = deltaCurrentToNext == 0
                    ? 0
                    : (float)Math.Abs(deltaCurrentToPhase / deltaCurrentToNext);
                indexes.Add(i + partialIndex);
            }

            return indexes;
        }
    }
}
