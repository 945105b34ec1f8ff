/*
 * Moves and checks a data cursor on a series addressed by two indexes, where the chart's x or y
 * dimension drives only one of them. Each path asks the series which index the dimension drives,
 * reads the value of the other base dimension at the cursor's current indexes, and then asks the
 * series for the index pair matching the new axis value plus that held value. The cursor is moved
 * only when the resulting modes are in range; otherwise the view is refreshed from the unchanged
 * cursor. IsNotifyingModel is raised around each MoveToIndexes call.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using System;

/// <summary>
/// C is the x value type of the generic base; a subclass still has to supply the conversions
/// between C and axis doubles.
/// </summary>
internal abstract class LightningSingleCartesianCursorView2IndexesBase<C> : LightningSingleCartesianCursorViewBase<C>
{
   /// <summary>
   /// yDimension must not be null: its AxisSystemData is read while building the base arguments, so
   /// a null argument throws NullReferenceException before the base constructor runs.
   /// </summary>
   protected LightningSingleCartesianCursorView2IndexesBase(SingleDataCursor dataCursor, IDimension xDimension, IValueDimension yDimension, CartesianChart chart, ChartAxis yChartAxis)
      : base(dataCursor, xDimension, yDimension, chart, yDimension.AxisSystemData, yChartAxis)
   {
   }

   /// <summary>
   /// Handles a drag along the x axis; xValue is an axis double that the subclass converts to C.
   /// </summary>
   protected override void UpdateVerticalDataCursor(double xValue)
   {
      var singleDataCursor = (SingleDataCursor2Indexes)DataCursor;

      var series = (ISeries2Indexes)singleDataCursor.Series;

      // The current position is read first, both to gate the move and to supply the held value of
      // the other base dimension.
      singleDataCursor.GetIndexesForSeries(series, out var index1, out var indexMode1, out var index2, out var indexMode2);

      if (indexMode1 != IndexMode.OutOfRange && indexMode2 != IndexMode.OutOfRange)
      {
         var dataDimension1 = series[series.BaseDimensionType];
         var dataDimension2 = series[series.BaseDimensionType2];

         // Tells whether the x dimension is the series' first or second index; None means it
         // addresses neither, and this path throws for it.
         var indexNumberForSeries2Indexes = series.GetIndexNumberForDimensionType(XDimension.SeriesDimensionType);

         var xv = GetXValueFromDouble(xValue);

         double newIndex1;
         double newIndex2;

         // Example: if x drives Index1 and the cursor sits at (3, 7), the dimension 2 value at (3,
         // 7) is read and the series is asked for the pair matching xv on x and that value on
         // dimension 2.
         switch (indexNumberForSeries2Indexes)
         {
            case IndexNumberForSeries2Indexes.None:
               throw new InvalidOperationException();

            case IndexNumberForSeries2Indexes.Index1:
               // The held value is read in its dimension's own type; only Float and DateTime are
               // handled, any other type throws.
               switch (dataDimension2.ValuesType)
               {
                  case SeriesDimensionValuesType.Float:
                     if (series.GetValue(index1, index2, dataDimension2, out float vfloat))
                     {
                        // The two CursorDataPointValues go in index order, x first because x
                        // drives Index1.
                        series.GetIndexes(new CursorDataPointValues(XDimension.SeriesDimension, xv), new CursorDataPointValues(dataDimension2, vfloat), out indexMode1, out indexMode2, out newIndex1, out newIndex2);
                     }
                     else
                     {
                        // If the held value can't be read, both modes are forced out of range so
                        // the check below refreshes instead of moving.
                        newIndex1 = double.NaN;
                        newIndex2 = double.NaN;
                        indexMode1 = IndexMode.OutOfRange;
                        indexMode2 = IndexMode.OutOfRange;
                     }
                     break;
                  case SeriesDimensionValuesType.DateTime:
                     if (series.GetValue(index1, index2, dataDimension2, out DateTime vdt))
                     {
                        series.GetIndexes(new CursorDataPointValues(XDimension.SeriesDimension, xv), new CursorDataPointValues(dataDimension2, vdt), out indexMode1, out indexMode2, out newIndex1, out newIndex2);
                     }
                     else
                     {
                        newIndex1 = double.NaN;
                        newIndex2 = double.NaN;
                        indexMode1 = IndexMode.OutOfRange;
                        indexMode2 = IndexMode.OutOfRange;
                     }
                     break;
                  default:
                     throw new NotSupportedException($"Data point values type '{dataDimension2.ValuesType}' is not supported here.");
               }
               break;

            case IndexNumberForSeries2Indexes.Index2:

               switch (dataDimension1.ValuesType)
               {
                  case SeriesDimensionValuesType.Float:
                     if (series.GetValue(index1, index2, dataDimension1, out float vfloat))
                     {
                        // Here the held dimension 1 value goes first and x second, again matching
                        // Index1 then Index2.
                        series.GetIndexes(new CursorDataPointValues(dataDimension1, vfloat), new CursorDataPointValues(XDimension.SeriesDimension, xv), out indexMode1, out indexMode2, out newIndex1, out newIndex2);
                     }
                     else
                     {
                        newIndex1 = double.NaN;
                        newIndex2 = double.NaN;
                        indexMode1 = IndexMode.OutOfRange;
                        indexMode2 = IndexMode.OutOfRange;
                     }
                     break;
                  case SeriesDimensionValuesType.DateTime:
                     if (series.GetValue(index1, index2, dataDimension1, out DateTime vdt))
                     {
                        series.GetIndexes(new CursorDataPointValues(dataDimension1, vdt), new CursorDataPointValues(XDimension.SeriesDimension, xv), out indexMode1, out indexMode2, out newIndex1, out newIndex2);
                     }
                     else
                     {
                        newIndex1 = double.NaN;
                        newIndex2 = double.NaN;
                        indexMode1 = IndexMode.OutOfRange;
                        indexMode2 = IndexMode.OutOfRange;
                     }
                     break;
                  default:
                     throw new NotSupportedException($"Data point values type '{dataDimension1.ValuesType}' is not supported here.");
               }
               break;
            default:
               throw new NotSupportedException($"Index number '{indexNumberForSeries2Indexes}' is not supported here.");
         }

         // These modes are the ones returned for the new position; they overwrite the modes read
         // from the cursor.
         if (indexMode1 != IndexMode.OutOfRange && indexMode2 != IndexMode.OutOfRange)
         {
            // IsNotifyingModel is true only while MoveToIndexes runs and is false again before
            // this method returns.
            IsNotifyingModel = true;
            singleDataCursor.MoveToIndexes(newIndex1, newIndex2);
            IsNotifyingModel = false;
         }
         else
         {
            // A target outside the series leaves the cursor where it is and redraws the view from
            // that position.
            RefreshView();
         }
      }
      else
      {
         RefreshView();
      }
   }

   /// <summary>
   /// Moves the cursor for a drag along the y axis; when the y dimension drives the first index,
   /// Index2 is kept as is.
   /// </summary>
   protected override void UpdateHorizontalDataCursor(double yValue)
   {
      var singleDataCursor = (SingleDataCursor2Indexes)DataCursor;

      // Unlike the x path, a cursor that is out of range is left alone without any refresh.
      if (singleDataCursor.IndexMode == IndexMode.OutOfRange || singleDataCursor.IndexMode2 == IndexMode.OutOfRange)
      {
         return;
      }

      var series = (ISeries2Indexes)singleDataCursor.Series;

      var dataDimension1 = series[series.BaseDimensionType];
      var dataDimension2 = series[series.BaseDimensionType2];

      // The y dimension decides which index follows the pointer.
      var indexNumberForSeries2Indexes = series.GetIndexNumberForDimensionType(YDimension.SeriesDimensionType);

      singleDataCursor.GetIndexesForSeries(series, out var index1, out var indexMode1, out var index2, out var indexMode2);

      double newIndex1;
      // Index2 starts as the cursor's current Index2 so the Index1 branch, which discards the
      // series' second index, moves with it unchanged.
      double newIndex2 = singleDataCursor.Index2;

      switch (indexNumberForSeries2Indexes)
      {
         case IndexNumberForSeries2Indexes.None:
            throw new InvalidOperationException();

         case IndexNumberForSeries2Indexes.Index1:
            // Dimension 2's held value is read as DateTime here, and yValue is narrowed to float
            // for the y dimension.
            if (series.GetValue(index1, index2, dataDimension2, out DateTime vdt))
            {
               series.GetIndexes(new CursorDataPointValues(YDimension.SeriesDimension, (float)yValue), new CursorDataPointValues(dataDimension2, vdt), out indexMode1, out indexMode2, out newIndex1, out _);
            }
            else
            {
               newIndex1 = double.NaN;
               indexMode1 = IndexMode.OutOfRange;
            }
            break;

         case IndexNumberForSeries2Indexes.Index2:
            // In this branch both indexes come from the series, so Index2 follows the pointer
            // while Index1 keeps the held dimension 1 value.
            if (series.GetValue(index1, index2, dataDimension1, out float vf))
            {
               series.GetIndexes(new CursorDataPointValues(dataDimension1, vf), new CursorDataPointValues(YDimension.SeriesDimension, (float)yValue), out indexMode1, out indexMode2, out newIndex1, out newIndex2);
            }
            else
            {
               newIndex1 = double.NaN;
               indexMode1 = IndexMode.OutOfRange;
            }
            break;
         default:
            throw new NotSupportedException($"Index number '{indexNumberForSeries2Indexes}' is not supported here.");
      }

      // The move depends on indexMode1 alone.
      if (indexMode1 != IndexMode.OutOfRange)
      {
         IsNotifyingModel = true;
         singleDataCursor.MoveToIndexes(newIndex1, newIndex2);
         IsNotifyingModel = false;
      }
      else
      {
         RefreshView();
      }
   }

   /// <summary>
   /// Reads the x value at the cursor's current index pair, taken through the base helper from the
   /// view's own Series; that helper throws InvalidOperationException unless the cursor and Series
   /// are both of the two-index kind.
   /// </summary>
   protected override bool GetXValue(IDataSeries series, IDimension xDimension, out C xValue)
   {
      GetIndexesForSeries2Indexes(out var indexMode1, out var index1, out var indexMode2, out var index2);

      if (indexMode1 == IndexMode.OutOfRange || indexMode2 == IndexMode.OutOfRange)
      {
         xValue = default;
         return false;
      }
      return ((ISeries2Indexes)series).GetValue(index1, index2, xDimension.SeriesDimension, out xValue);
   }

   /// <summary>
   /// Tests whether xValue, combined with the cursor's current value on the other base dimension,
   /// maps to an in-range index pair; the indexes found are discarded and nothing moves.
   /// </summary>
   protected override bool IsXValueInDimensionRange(C xValue)
   {
      var series = (ISeries2Indexes)Series;

      var dataDimension1 = series[series.BaseDimensionType];
      var dataDimension2 = series[series.BaseDimensionType2];

      ((SingleDataCursor2Indexes)DataCursor).GetIndexesForSeries(series, out var currentDataCursorIndex1, out var currentDataCursorIndexMode1, out var currentDataCursorIndex2, out var currentDataCursorIndexMode2);

      // A cursor outside the series can't supply the held value, so no x value counts as in range.
      if (currentDataCursorIndexMode1 == IndexMode.OutOfRange || currentDataCursorIndexMode2 == IndexMode.OutOfRange)
      {
         return false;
      }

      var indexNumberForSeries2Indexes = series.GetIndexNumberForDimensionType(XDimension.SeriesDimensionType);

      IndexMode indexMode1;
      IndexMode indexMode2;

      switch (indexNumberForSeries2Indexes)
      {
         // Unlike the update paths, which throw for None, this test simply reports false.
         case IndexNumberForSeries2Indexes.None:
            return false;

         case IndexNumberForSeries2Indexes.Index1:
            switch (dataDimension2.ValuesType)
            {
               case SeriesDimensionValuesType.Float:
                  if (!series.GetValue(currentDataCursorIndex1, currentDataCursorIndex2, dataDimension2, out float vf))
                  {
                     return false;
                  }
                  series.GetIndexes(new CursorDataPointValues(XDimension.SeriesDimension, xValue), new CursorDataPointValues(dataDimension2, vf), out indexMode1, out indexMode2, out _, out _);
                  break;
               case SeriesDimensionValuesType.DateTime:
                  if (!series.GetValue(currentDataCursorIndex1, currentDataCursorIndex2, dataDimension2, out DateTime vdt))
                  {
                     return false;
                  }
                  series.GetIndexes(new CursorDataPointValues(XDimension.SeriesDimension, xValue), new CursorDataPointValues(dataDimension2, vdt), out indexMode1, out indexMode2, out _, out _);
                  break;
               default:
                  throw new NotSupportedException($"Data point values type '{dataDimension2.ValuesType}' is not supported here.");
            }
            break;

         case IndexNumberForSeries2Indexes.Index2:
            switch (dataDimension1.ValuesType)
            {
               case SeriesDimensionValuesType.Float:
                  if (!series.GetValue(currentDataCursorIndex1, currentDataCursorIndex2, dataDimension1, out float vf))
                  {
                     return false;
                  }
                  series.GetIndexes(new CursorDataPointValues(dataDimension1, vf), new CursorDataPointValues(XDimension.SeriesDimension, xValue), out indexMode1, out indexMode2, out _, out _);
                  break;
               case SeriesDimensionValuesType.DateTime:
                  if (!series.GetValue(currentDataCursorIndex1, currentDataCursorIndex2, dataDimension1, out DateTime vdt))
                  {
                     return false;
                  }
                  series.GetIndexes(new CursorDataPointValues(dataDimension1, vdt), new CursorDataPointValues(XDimension.SeriesDimension, xValue), out indexMode1, out indexMode2, out _, out _);
                  break;

               default:
                  throw new NotSupportedException($"Data point values type '{dataDimension1.ValuesType}' is not supported here.");
            }
            break;

         default:
            throw new NotSupportedException($"Index number '{indexNumberForSeries2Indexes}' is not supported here.");
      }
      return indexMode1 != IndexMode.OutOfRange && indexMode2 != IndexMode.OutOfRange;
   }
}
