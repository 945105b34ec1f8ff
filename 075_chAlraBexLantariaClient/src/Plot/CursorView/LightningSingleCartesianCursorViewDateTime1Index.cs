/*
 * Cursor view whose x axis is time: it converts between axis doubles and UTC DateTime values
 * through the chart's x axis and reads the cursor's x value from a time dimension. Dragging along
 * x asks the cursor owner's series for an index matching the new time and moves the cursor there,
 * or redraws at the current spot when no index is found.
 */
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
   /// <summary>
   /// A cursor view for cartesian charts that are displayed using LightningChart.
   /// </summary>
   /// <remarks>
   /// Multi-cursor views that use more than one data cursor are not supported here.
   /// </remarks>
   public sealed class LightningSingleCartesianCursorViewDateTime1Index : LightningSingleCartesianCursorViewBase1Index<DateTime>
   {
      public LightningSingleCartesianCursorViewDateTime1Index(SingleDataCursor1Index dataCursor, ITimeDimension xDimension, IDimension yDimension, CartesianChart chart, AxisSystemData axisSystemData, ChartAxis yChartAxis)
             : base(dataCursor, xDimension, yDimension, chart, axisSystemData, yChartAxis)
      {
         RegisterEvents();

         RefreshView();
      }

      protected override void UpdateVerticalDataCursor(double xValue)
      {

         var xValueDateTime = GetXValueFromDouble(xValue);

         // A false result means no series index matched the time; Update then redraws from the
         // cursor's unchanged index.
         switch (DataCursorOwner1DimensionHelper.TryGetIndexForDataCursorSeries(SingleDataCursor.Owner, XDimension.SeriesDimensionType, xValueDateTime, out var indexValue, out var indexMode))
         {
            case true:
               UpdateDataCursor(indexMode, indexValue);
               break;
            case false:
               Update();
               break;
         }
      }

      protected override bool GetXValue(IDataSeries series, IDimension xDimension, out DateTime xValue)
      {
         var index = SingleDataCursor.GetIndexForSeries(series as ISeries1Index, out var indexMode);

         if (indexMode == IndexMode.OutOfRange)
         {
            xValue = default;
            return false;
         }
         // Both the read and the mapping back to an index must succeed, so a time read at a valid
         // index that the cursor can't map still yields false.
         return ((ITimeDimension)xDimension).GetValue(index, out xValue) && SingleDataCursor.GetIndexForValue(xDimension, xValue, out _) != IndexMode.OutOfRange;
      }

      protected override bool IsXValueInDimensionRange(DateTime xValue)
      {
         return ((ITimeDimension)XDimension).GetIndex(xValue, out var _) != IndexMode.OutOfRange;
      }

      protected override DateTime GetXValueFromDouble(double value)
      {
         // Only the ticks are kept and the kind is set to Utc, whatever kind the axis returned; no
         // time zone conversion is applied.
         var ticks = XAxis.AxisValueToDateTime(value).Ticks;
         return new DateTime(ticks, DateTimeKind.Utc);
      }

      protected override double GetDoubleFromXValue(DateTime value)
      {
         return XAxis.DateTimeToAxisValue(value);
      }
   }
}
