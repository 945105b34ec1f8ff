/*
 * Extension helpers for a series that has a Pole dimension: they find which index inside an index
 * window holds the smallest or largest pole value, test whether a given index holds that value,
 * and step to the next or previous index, wrapping around inside the window. Every public helper
 * rejects a null series or one without the Pole dimension and truncates the double limits to int.
 * Each then calls TryGetMinAndMaxPoles, which scans the pole values between the limits.
 * HydroLayerRotorDataSeries routes its Pole-dimension navigation here, passing 0 and PointCount -
 * 1 when the caller gives no limits, with arePoleValuesIncreasing set to true.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
	using System;
	using ch.AlraBex.Lantaria.Client.Series;

	internal static class HydroPoleSeriesUtil
	{
		public static bool TryGetBeginningPoleIndex(this ISeries1Index series, double lowerIndexLimit, double upperIndexLimit, out double beginningPoleIndex)
		{
			if (series == null)
			{
				throw new ArgumentNullException(Properties.Resources.ExMessage_SeriesIsNull);
			}

			if (!series.IsDimensionSupported(SeriesDimensionType.Pole))
			{
				throw new NotSupportedException(Properties.Resources.ExMessage_SeriesDimensionIsNotSupported);
			}

			// The out value has to be assigned before the early return, so callers see -1 when the
			// window is invalid.
			beginningPoleIndex = -1;

			// The cast truncates the limits, so 2.7 becomes 2; the discards drop the values that
			// are not needed here.
			if (!TryGetMinAndMaxPoles(series, (int)lowerIndexLimit, (int)upperIndexLimit, out _,out _, out var indexOfMinPole, out _))
			{
				return false;
			}

			beginningPoleIndex = indexOfMinPole;

			return true;
		}

		public static bool TryGetEndPoleIndex(this ISeries1Index series, double lowerIndexLimit, double upperIndexLimit, out double endPoleIndex)
		{
			if (series == null)
			{
				throw new ArgumentNullException(Properties.Resources.ExMessage_SeriesIsNull);
			}

			if (!series.IsDimensionSupported(SeriesDimensionType.Pole))
			{
				throw new NotSupportedException(Properties.Resources.ExMessage_SeriesDimensionIsNotSupported);
			}

			endPoleIndex = -1;

			if (!TryGetMinAndMaxPoles(series, (int)lowerIndexLimit, (int)upperIndexLimit, out _,out _, out _, out var indexOfMaxPole))
			{
				return false;
			}

			endPoleIndex = indexOfMaxPole;

			return true;
		}

		public static bool IsPoleIndexAtBeginning(this ISeries1Index series, double currentIndex, double lowerIndexLimit, double upperIndexLimit)
		{
			if (series == null)
			{
				throw new ArgumentNullException(Properties.Resources.ExMessage_SeriesIsNull);
			}

			if (!series.IsDimensionSupported(SeriesDimensionType.Pole))
			{
				throw new NotSupportedException(Properties.Resources.ExMessage_SeriesDimensionIsNotSupported);
			}

			// The cast assumes the Pole dimension is a SeriesDimensionFloat; any other dimension
			// type makes the cast throw.
			var poleDimension = (SeriesDimensionFloat)series[SeriesDimensionType.Pole];

			if (!TryGetMinAndMaxPoles(series, (int)lowerIndexLimit, (int)upperIndexLimit, out var minPole, out _, out _, out _))
			{
				return false;
			}
			var indexPoleValue = 0.0f;
			// The current index is truncated the same way as the limits, and the pole value it
			// holds is compared with exact float equality. When several indexes share the minimum
			// value, any of them counts as the beginning.
			series.GetValue((int)currentIndex, poleDimension, out indexPoleValue);
			return indexPoleValue.Equals(minPole);
		}

		public static bool IsPoleIndexAtEnd(this ISeries1Index series, double currentIndex, double lowerIndexLimit, double upperIndexLimit)
		{
			if (series == null)
			{
				throw new ArgumentNullException(Properties.Resources.ExMessage_SeriesIsNull);
			}

			if (!series.IsDimensionSupported(SeriesDimensionType.Pole))
			{
				throw new NotSupportedException(Properties.Resources.ExMessage_SeriesDimensionIsNotSupported);
			}

			var poleDimension = (SeriesDimensionFloat)series[SeriesDimensionType.Pole];

			if (!TryGetMinAndMaxPoles(series, (int)lowerIndexLimit, (int)upperIndexLimit, out _,out var maxPole, out _, out _))
			{
				return false;
			}
			
			var indexPoleValue = 0.0f;
			// Same check as IsPoleIndexAtBeginning, but against the largest pole value in the
			// window.
			series.GetValue((int)currentIndex, poleDimension, out indexPoleValue);
			return indexPoleValue.Equals(maxPole);
		}

		/// <summary>
		/// arePoleValuesIncreasing picks the stepping direction: true moves to higher indexes,
		/// false moves to lower ones.
		/// </summary>
		public static bool TryGetNextPoleIndex(this ISeries1Index series, bool arePoleValuesIncreasing, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double nextIndex)
		{
			if (series == null)
			{
				throw new ArgumentNullException(Properties.Resources.ExMessage_SeriesIsNull);
			}

			if (!series.IsDimensionSupported(SeriesDimensionType.Pole))
			{
				throw new NotSupportedException(Properties.Resources.ExMessage_SeriesDimensionIsNotSupported);
			}

			var poleDimension = (SeriesDimensionFloat)series[SeriesDimensionType.Pole];

			if (!TryGetMinAndMaxPoles(series, (int)lowerIndexLimit, (int)upperIndexLimit, out _,out var maxPole, out _, out _))
			{
				nextIndex = Double.NaN;
				return false;
			}

			var indexPoleValue = 0.0f;
			series.GetValue((int)currentIndex, poleDimension, out indexPoleValue);

			// The index holding the largest pole is treated as the end, so no next index is
			// offered from it, even though the index arithmetic below would wrap.
			if (indexPoleValue.Equals(maxPole))
			{
				nextIndex = Double.NaN;
				return false;
			}

			if (arePoleValuesIncreasing)
			{
				// This wraps inside the window. With limits 0 and 9, current 9 gives 0 and current
				// 4 gives 5. On wrap the un-truncated lower limit is returned.
				nextIndex = ((int)currentIndex).Equals((int)upperIndexLimit) ? lowerIndexLimit : (int)currentIndex + 1;
			}
			else
			{
				// This mirrors the increasing case. With limits 0 and 9, current 0 gives 9 and
				// current 4 gives 3.
				nextIndex = ((int)currentIndex).Equals((int)lowerIndexLimit) ? (int)upperIndexLimit : (int)currentIndex - 1;
			}

			return true;
		}

		public static bool TryGetPreviousPoleIndex(this ISeries1Index series, bool arePoleValuesIncreasing, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double previousIndex)
		{
			if (series == null)
			{
				throw new ArgumentNullException(Properties.Resources.ExMessage_SeriesIsNull);
			}

			if (!series.IsDimensionSupported(SeriesDimensionType.Pole))
			{
				throw new NotSupportedException(Properties.Resources.ExMessage_SeriesDimensionIsNotSupported);
			}

			var poleDimension = (SeriesDimensionFloat)series[SeriesDimensionType.Pole];

			if (!TryGetMinAndMaxPoles(series, (int)lowerIndexLimit, (int)upperIndexLimit, out var minPole,out _,  out _, out _))
			{
				previousIndex = Double.NaN;
				return false;
			}

			var indexPoleValue = 0.0f;
			series.GetValue((int)currentIndex, poleDimension, out indexPoleValue);

			// The index holding the smallest pole is the beginning, so stepping back from it fails
			// with NaN.
			if (indexPoleValue.Equals(minPole))
			{
				previousIndex = Double.NaN;
				return false;
			}

			if (arePoleValuesIncreasing)
			{
				// With limits 0 and 9, current 0 wraps to 9 and current 6 gives 5.
				previousIndex = ((int)currentIndex).Equals((int)lowerIndexLimit) ? (int)upperIndexLimit : (int)currentIndex - 1;
			}
			else
			{
				previousIndex = ((int)currentIndex).Equals((int)upperIndexLimit) ? (int)lowerIndexLimit : (int)currentIndex + 1;
			}

			return true;
		}

		/// <summary>
		/// Gets the minimum and maximum pole values and their indexes.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="lowerIndexLimit">The lower index limit.</param>
		/// <param name="upperIndexLimit">The upper index limit.</param>
		/// <param name="minPole">The minimum pole.</param>
		/// <param name="maxPole">The maximum pole.</param>
		/// <param name="indexOfMinPole">The min pole's index.</param>
		/// <param name="indexOfMaxPole">The max pole's index.</param>
		/// <returns>True if index limits are within the ranges of the series dimensions, otherwise false.</returns>
		/// <exception cref="System.ArgumentNullException">series</exception>
		private static bool TryGetMinAndMaxPoles(ISeries1Index series, int lowerIndexLimit, int upperIndexLimit, out float minPole, out float maxPole, out int indexOfMinPole, out int indexOfMaxPole)
		{
			if (series == null)
			{
				throw new ArgumentNullException(Properties.Resources.ExMessage_SeriesIsNull);
			}

			var poleDimension = (SeriesDimensionFloat)series[SeriesDimensionType.Pole];

			// These sentinels let the first value scanned replace both the minimum and the
			// maximum.
			minPole = Single.MaxValue;
			maxPole = Single.MinValue;
			indexOfMinPole = -1;
			indexOfMaxPole = -1;

			var poleValues = series.GetValues<float>(poleDimension);

			// An upper limit past the last pole value makes the window invalid, and the method
			// returns false without scanning.
			if (upperIndexLimit >= poleValues.Length)
			{
				return false;
			}

			for (var i = lowerIndexLimit; i <= upperIndexLimit; ++i)
			{
				var poleValue = poleValues[i];
				// Strict comparisons keep the first index of equal values. For values [3, 1, 5,
				// 1], the minimum index is 1 and not 3. A NaN pole value never wins either
				// comparison, so it is skipped.
				if (poleValue > maxPole)
				{
					maxPole = poleValue;
					indexOfMaxPole = i;
				}

				if (poleValue < minPole)
				{
					minPole = poleValue;
					indexOfMinPole = i;
				}
			}

			return !(Single.IsNaN(minPole) || Single.IsNaN(maxPole));
		}
	}
}
