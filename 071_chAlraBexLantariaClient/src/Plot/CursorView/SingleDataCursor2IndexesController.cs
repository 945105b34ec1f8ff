/*
 * Handles arrow keys for a data cursor that moves over two indexes of a series. The model is cast
 * to IDataCursorOwner2BaseDimensions to learn whether the horizontal axis follows index 1, and
 * that flag decides whether each arrow steps Index or Index2. Shift with Up or Down switches
 * series. Control with Up or Down jumps to the maximum or minimum amplitude inside the plot's
 * current dimension ranges. Control with Left or Right jumps to the in-range value with the
 * smallest or largest value along one dimension at the current Index. The private helpers cast the
 * cursor directly and rely on the public handlers having checked its type.
 */
using ch.AlraBex.Lantaria.Client.Plot.CursorView.Controller;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView;

public class SingleDataCursor2IndexesController : IDataCursorController
{
	public bool IsApplicable(DataCursor.DataCursor? dataCursor)
	{
		return dataCursor is SingleDataCursor2Indexes;
	}

	public void ProcessKeyUp(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
	{
		var dataCursor2I = plotModel?.DataCursor as SingleDataCursor2Indexes;
		if (dataCursor2I == null)
			throw new InvalidOperationException();
		// A cursor without a series ignores every Up variant. Shift is tested before Control, so
		// Shift and Control together act as Shift.
		if (dataCursor2I.Series == null)
			return;

		if (isShiftPressed)
		{
			var previousSeries = plotModel.GetPreviousSeries(dataCursor2I.Series) as ISeries2Indexes;
			if (previousSeries != default)
				MoveToSeries(plotModel, previousSeries);
		}
		else if (isControlPressed)
		{
			var series = dataCursor2I.Series as ISeries2Indexes;
			if (series == default(ISeries2Indexes))
			{
				return;
			}
			// Every read runs between BeginReadOperation and EndReadOperation. The finally block
			// closes the read even when the range lookup or the move throws.
			series.BeginReadOperation();
			try
			{
				var dimensionRanges = plotModel.GetDimensionRanges(false);
				// Up keeps the second and fourth outputs of the search, while Down keeps the first
				// and third. If the search finds nothing, the cursor stays put.
				if (series.TryGetIndexOfMinMaxAmplitudeInRange(dimensionRanges, out _, out var indexOfMaxOfSeries, out _, out var index2OfMaxOfSeries))
				{
					dataCursor2I.MoveToIndexes(indexOfMaxOfSeries, index2OfMaxOfSeries, true, true, true);
				}
			}
			finally
			{
				series.EndReadOperation();
			}
		}
		else
		{
			MoveUp(plotModel);
		}
	}

	public void ProcessKeyDown(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
	{
		var dataCursor2I = plotModel?.DataCursor as SingleDataCursor2Indexes;
		if (dataCursor2I == null)
			throw new InvalidOperationException();
		if (dataCursor2I.Series == null)
			return;

		if (isShiftPressed)
		{
			var nextSeries = plotModel.GetNextSeries(dataCursor2I.Series) as ISeries2Indexes;
			if (nextSeries != default)
				MoveToSeries(plotModel, nextSeries);
		}
		else if (isControlPressed)
		{
			var series = dataCursor2I.Series as ISeries2Indexes;
			if (series == default(ISeries2Indexes))
			{
				return;
			}
			series.BeginReadOperation();
			try
			{
				var dimensionRanges = plotModel.GetDimensionRanges(false);
				if (series.TryGetIndexOfMinMaxAmplitudeInRange(dimensionRanges, out var indexOfMinOfSeries, out _, out var index2OfMinOfSeries, out _))
				{
					dataCursor2I.MoveToIndexes(indexOfMinOfSeries, index2OfMinOfSeries, true, true, true);
				}
			}
			finally
			{
				series.EndReadOperation();
			}
		}
		else
		{
			MoveDown(plotModel);
		}
	}

	public void ProcessKeyLeft(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
	{
		// Only the Control path checks for a missing series. Plain and Shift moves go straight to
		// the step helpers.
		if (plotModel?.DataCursor is not SingleDataCursor2Indexes)
			throw new InvalidOperationException();
		if (isControlPressed)
		{
			if (((SingleDataCursor2Indexes)plotModel.DataCursor).Series == null)
				return;
			MoveToLeftMost(plotModel);
		}
		else if (isShiftPressed)
		{
			// Both branches step Index2 backwards. MoveDown does so when the horizontal axis is on
			// index 1, and MoveToLeft does so otherwise. Shift plus Left therefore always moves
			// along index 2.
			if (((IDataCursorOwner2BaseDimensions)plotModel).IsHorizontalDimensionOnIndex1)
			{
				MoveDown(plotModel);
			}
			else
			{
				MoveToLeft(plotModel);
			}
		}
		else
		{
			MoveToLeft(plotModel);
		}
	}

	public void ProcessKeyRight(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
	{
		if (plotModel?.DataCursor is not SingleDataCursor2Indexes)
			throw new InvalidOperationException();
		if (isControlPressed)
		{
			if (((SingleDataCursor2Indexes)plotModel.DataCursor).Series == null)
				return;
			MoveToRightMost(plotModel);
		}
		else if (isShiftPressed)
		{
			// This mirrors Shift plus Left, so Shift plus Right always steps Index2 forwards.
			if (((IDataCursorOwner2BaseDimensions)plotModel).IsHorizontalDimensionOnIndex1)
			{
				MoveUp(plotModel);
			}
			else
			{
				MoveToRight(plotModel);
			}
		}
		else
		{
			MoveToRight(plotModel);
		}
	}

	public void MoveToSeries(PlotModel plotModel, IDataSeries dataSeries)
	{
		var dataCursor2I = plotModel.DataCursor as SingleDataCursor2Indexes;
		if (dataCursor2I == null)
			throw new InvalidOperationException();

		var series2indexes = dataSeries as ISeries2Indexes;
		if (series2indexes == default(ISeries2Indexes))
		{
			return;
		}

		dataCursor2I.GetIndexesForSeries(series2indexes, out double index1, out var index1Mode, out double index2, out var index2Mode);

		// If either index would land on a data point, both indexes reset to 0, so the cursor
		// starts at the first point in both directions.
		if ((index1Mode == IndexMode.OnDataPoint)
		    || (index2Mode == IndexMode.OnDataPoint))
		{
			index1 = 0;
			index2 = 0;
		}

		dataCursor2I.SetSeries(series2indexes,
							   index1,
							   index2,
							   true,
							   true);
	}

	/// <summary>
	/// Scans the chosen dimension's values at index1 and returns the positions of the smallest and
	/// largest values within begin..end. NaN seeds let the first in-range value set both results.
	/// NaN entries are skipped because every comparison with NaN is false. The comparisons are
	/// strict, so ties keep the first position. For example, values [5, 2, 9, 2] with the range
	/// 1..8 exclude 9 and give indexOfMin 1 and indexOfMax 0. The method returns false when no
	/// value is in range, and the outputs stay at -1.
	/// </summary>
	private static bool TryGetIndex2OfMinMaxInRangeAtIndex1(float begin,
															float end,
															ISeries2Indexes series,
															double index1,
															SeriesDimensionType seriesDimensionType,
															out int indexOfMin,
															out int indexOfMax)
	{
		var dimension = series[seriesDimensionType];
		var values = series.GetValuesAtIndex1<float>(index1, dimension);

		indexOfMin = -1;
		indexOfMax = -1;
		var minValue = float.NaN;
		var maxValue = float.NaN;

		for (var index = 0; index < values.Length; index++)
		{
			var value = values[index];
			if ((value >= begin)
				&& (value <= end))
			{
				if (float.IsNaN(minValue)
					|| (value < minValue))
				{
					minValue = value;
					indexOfMin = index;
				}
				if (float.IsNaN(maxValue)
					|| (value > maxValue))
				{
					maxValue = value;
					indexOfMax = index;
				}
			}
		}

		return (indexOfMin != -1)
				&& (indexOfMax != -1);
	}

	/// <summary>
	/// This is the DateTime form of the scan. The minimum is seeded with DateTime.MaxValue and the
	/// maximum with DateTime.MinValue, and out-of-range values are again skipped.
	/// </summary>
	private static bool TryGetIndex2OfMinMaxInRangeAtIndex1(DateTime begin,
															DateTime end,
															ISeries2Indexes series,
															double index1,
															SeriesDimensionType seriesDimensionType,
															out int indexOfMin,
															out int indexOfMax)
	{
		var dimension = series[seriesDimensionType];
		var values = series.GetValuesAtIndex1<DateTime>(index1, dimension);

		indexOfMin = -1;
		indexOfMax = -1;
		var minValue = DateTime.MaxValue;
		var maxValue = DateTime.MinValue;

		for (var index = 0; index < values.Length; index++)
		{
			var value = values[index];
			if ((value >= begin)
				&& (value <= end))
			{
				if (value < minValue)
				{
					minValue = value;
					indexOfMin = index;
				}
				if (value > maxValue)
				{
					maxValue = value;
					indexOfMax = index;
				}
			}
		}

		return (indexOfMin != -1)
				&& (indexOfMax != -1);
	}

	/// <summary>
	/// The cursor keeps index1 and moves to the index2 of the smallest in-range value. It moves
	/// only if such a value exists and the cursor accepts that index pair.
	/// </summary>
	private static void MoveToBeginningOfRange(float begin,
												float end,
												SingleDataCursor2Indexes dataCursor,
												ISeries2Indexes series,
												SeriesDimensionType seriesDimensionType,
												double index1)
	{
		if (TryGetIndex2OfMinMaxInRangeAtIndex1(begin, end, series, index1, seriesDimensionType, out var indexOfMin, out var indexOfMax)
			&& dataCursor.CanMoveToIndexes(index1, indexOfMin))
		{
			dataCursor.MoveToIndexes(index1, indexOfMin, true, true, true);
		}
	}

	private static void MoveToBeginningOfRange(DateTime begin,
												DateTime end,
												SingleDataCursor2Indexes dataCursor,
												ISeries2Indexes series,
												SeriesDimensionType seriesDimensionType,
												double index1)
	{
		if (TryGetIndex2OfMinMaxInRangeAtIndex1(begin, end, series, index1, seriesDimensionType, out var indexOfMin, out var indexOfMax)
			&& dataCursor.CanMoveToIndexes(index1, indexOfMin))
		{
			dataCursor.MoveToIndexes(index1, indexOfMin, true, true, true);
		}
	}

	/// <summary>
	/// This mirrors MoveToBeginningOfRange but targets the index2 of the largest in-range value.
	/// </summary>
	private static void MoveToEndOfRange(float begin,
										float end,
										SingleDataCursor2Indexes dataCursor,
										ISeries2Indexes series,
										SeriesDimensionType seriesDimensionType,
										double index1)
	{
		if (TryGetIndex2OfMinMaxInRangeAtIndex1(begin, end, series, index1, seriesDimensionType, out var indexOfMin, out var indexOfMax)
			&& dataCursor.CanMoveToIndexes(index1, indexOfMax))
		{
			dataCursor.MoveToIndexes(index1, indexOfMax, true, true, true);
		}
	}

	private static void MoveToEndOfRange(DateTime begin,
										DateTime end,
										SingleDataCursor2Indexes dataCursor,
										ISeries2Indexes series,
										SeriesDimensionType seriesDimensionType,
										double index1)
	{
		if (TryGetIndex2OfMinMaxInRangeAtIndex1(begin, end, series, index1, seriesDimensionType, out var indexOfMin, out var indexOfMax)
			&& dataCursor.CanMoveToIndexes(index1, indexOfMax))
		{
			dataCursor.MoveToIndexes(index1, indexOfMax, true, true, true);
		}
	}

	/// <summary>
	/// Steps one index back along whichever index the horizontal axis follows. At the boundary it
	/// stays put, with no wrapping.
	/// </summary>
	private static void MoveToLeft(PlotModel plotModel)
	{
		var owner = (IDataCursorOwner2BaseDimensions)plotModel;
		var dataCursor2I = (SingleDataCursor2Indexes)plotModel.DataCursor;

		if (owner.IsHorizontalDimensionOnIndex1)
		{
			if (dataCursor2I.CanMoveToPreviousIndex)
			{
				dataCursor2I.MoveToPreviousIndex();
			}
		}
		else
		{
			if (dataCursor2I.CanMoveToPreviousIndex2)
			{
				dataCursor2I.MoveToPreviousIndex2();
			}
		}
	}

	private static void MoveToLeftMost(PlotModel plotModel)
	{
		var dataCursor2I = (SingleDataCursor2Indexes)plotModel.DataCursor;
		// Series is assumed non-null because the Control handlers return early when it is missing.
		var series = (ISeries2Indexes)dataCursor2I.Series!;
		var owner = (IDataCursorOwner2BaseDimensions)plotModel;
		var isIndex1 = owner.IsHorizontalDimensionOnIndex1;
		// When the horizontal axis is on index 1, the search still runs along index 2, using the
		// BaseDimensionType2 values at the current Index; otherwise it uses the horizontal
		// dimension at the current Index.
		var dimensionType = isIndex1 ? owner.BaseDimensionType2 : owner.HorizontalDimension;
		var dimension = series[dimensionType];
		var valuesType = dimension.ValuesType;
		// Only Float and DateTime dimensions have a range lookup here, and any other value type
		// throws NotSupportedException. No move happens when TryGetRange fails.
		switch (valuesType)
		{
			case SeriesDimensionValuesType.Float:
			{
				if (plotModel.TryGetRange(series, dimensionType, out float minimum, out float maximum))
					MoveToBeginningOfRange(minimum, maximum, dataCursor2I, series, dimensionType, dataCursor2I.Index);
			}
			break;

			case SeriesDimensionValuesType.DateTime:
			{
				if (plotModel.TryGetRange(series, dimensionType, out DateTime minimum, out DateTime maximum))
					MoveToBeginningOfRange(minimum, maximum, dataCursor2I, series, dimensionType, dataCursor2I.Index);
			}
			break;

			default:
				throw new NotSupportedException($"{dimension.ValuesType}");
		}
	}

	/// <summary>
	/// This mirrors MoveToLeft and steps one index forward along the horizontal axis's index, with
	/// no wrapping.
	/// </summary>
	private static void MoveToRight(PlotModel plotModel)
	{
		var owner = (IDataCursorOwner2BaseDimensions)plotModel;
		var dataCursor2I = (SingleDataCursor2Indexes)plotModel.DataCursor;

		if (owner.IsHorizontalDimensionOnIndex1)
		{
			if (dataCursor2I.CanMoveToNextIndex)
			{
				dataCursor2I.MoveToNextIndex();
			}
		}
		else
		{
			if (dataCursor2I.CanMoveToNextIndex2)
			{
				dataCursor2I.MoveToNextIndex2();
			}
		}
	}

	/// <summary>
	/// This mirrors MoveToLeftMost with the same choice of dimension. The target is the in-range
	/// value with the largest value, not the highest index2.
	/// </summary>
	private static void MoveToRightMost(PlotModel plotModel)
	{
		var dataCursor2I = (SingleDataCursor2Indexes)plotModel.DataCursor;
		var series = (ISeries2Indexes)dataCursor2I.Series!;
		var owner = (IDataCursorOwner2BaseDimensions)plotModel;
		var isIndex1 = owner.IsHorizontalDimensionOnIndex1;
		var dimensionType = isIndex1 ? owner.BaseDimensionType2 : owner.HorizontalDimension;
		var dimension = series[dimensionType];
		var valuesType = dimension.ValuesType;
		switch (valuesType)
		{
			case SeriesDimensionValuesType.Float:
			{
				if (plotModel.TryGetRange(series, dimensionType, out float minimum, out float maximum))
					MoveToEndOfRange(minimum, maximum, dataCursor2I, series, dimensionType, dataCursor2I.Index);
			}
			break;

			case SeriesDimensionValuesType.DateTime:
			{
				if (plotModel.TryGetRange(series, dimensionType, out DateTime minimum, out DateTime maximum))
					MoveToEndOfRange(minimum, maximum, dataCursor2I, series, dimensionType, dataCursor2I.Index);
			}
			break;

			default:
				throw new NotSupportedException($"{dimension.ValuesType}");
		}
	}

	/// <summary>
	/// When the horizontal axis is on index 1, the vertical direction follows index 2. In that case
	/// Up steps Index2 forward; otherwise it steps Index forward.
	/// </summary>
	private static void MoveUp(PlotModel plotModel)
	{
		var owner = (IDataCursorOwner2BaseDimensions)plotModel;
		var dataCursor2I = (SingleDataCursor2Indexes)plotModel.DataCursor;
		if (owner.IsHorizontalDimensionOnIndex1)
		{
			if (dataCursor2I.CanMoveToNextIndex2)
			{
				dataCursor2I.MoveToNextIndex2();
			}
		}
		else
		{
			if (dataCursor2I.CanMoveToNextIndex)
			{
				dataCursor2I.MoveToNextIndex();
			}
		}
	}

	/// <summary>
	/// This mirrors MoveUp and steps Index2 or Index backwards, staying put at the boundary.
	/// </summary>
	private static void MoveDown(PlotModel plotModel)
	{
		var owner = (IDataCursorOwner2BaseDimensions)plotModel;
		var dataCursor2I = (SingleDataCursor2Indexes)plotModel.DataCursor;
		if (owner.IsHorizontalDimensionOnIndex1)
		{
			if (dataCursor2I.CanMoveToPreviousIndex2)
			{
				dataCursor2I.MoveToPreviousIndex2();
			}
		}
		else
		{
			if (dataCursor2I.CanMoveToPreviousIndex)
			{
				dataCursor2I.MoveToPreviousIndex();
			}
		}
	}
}
