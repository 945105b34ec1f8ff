/*
 * Cursor view whose x axis carries float values, used directly as axis doubles. The x value at the
 * cursor is read through the dimension's axis system data, as a deviation from baseline when that
 * mode is set. Dragging along x looks up an index for the new value among the cursor owner's
 * series and moves the cursor there, or redraws at the current position when none is found.
 */
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
   /// <summary>
   /// A cursor view for cartesian charts that are displayed using LightningChart.
   /// </summary>
   /// <remarks>
   /// Multi-cursor views that use more than one data cursor are not supported here.
   /// </remarks>
   public sealed class LightningSingleCartesianCursorViewFloat1Index : LightningSingleCartesianCursorViewBase1Index<float>
   {
      public LightningSingleCartesianCursorViewFloat1Index(SingleDataCursor1Index dataCursor, IValueDimension xDimension, IDimension yDimension, CartesianChart chart, AxisSystemData axisSystemData, ChartAxis yChartAxis)
            : base(dataCursor, xDimension, yDimension, chart, axisSystemData, yChartAxis)
      {
         RegisterEvents();

         RefreshView();
      }

      protected override void UpdateVerticalDataCursor(double xValue)
      {
         float xValueFloat = GetXValueFromDouble(xValue);

         switch (DataCursorOwner1DimensionHelper.TryGetIndexForDataCursorSeries(SingleDataCursor.Owner, XDimension.SeriesDimensionType, xValueFloat, out var indexValue, out var indexMode))
         {
            case true:
               UpdateDataCursor(indexMode, indexValue);
               break;
            case false:
               Update();
               break;
         }
      }

      protected override bool GetXValue(IDataSeries series, IDimension xDimension, out float xValue)
      {
         var index = SingleDataCursor.GetIndexForSeries(series as ISeries1Index, out var indexMode);

         if (indexMode == IndexMode.OutOfRange)
         {
            xValue = float.NaN;
            return false;
         }

         try
         {
            // The cursor index is translated into the axis system data's own index before reading;
            // any exception from this translation or the read becomes NaN and false.
            var axisSystemDataIndex = xDimension.AxisSystemData.GetAxisSystemDataIndex(index);

            return xDimension.AxisSystemData.BaselineMode == BaselineMode.Deviation
                ? ((IValueDimension)xDimension).GetBaselineDeviationValue(axisSystemDataIndex, out xValue)
                : ((IValueDimension)xDimension).GetValue(axisSystemDataIndex, out xValue);
         }
         catch
         {
            xValue = float.NaN;
            return false;
         }
      }

      protected override bool IsXValueInDimensionRange(float xValue)
      {
         return ((IValueDimension)XDimension).GetIndex(xValue, out var _) != IndexMode.OutOfRange;
      }

      /// <summary>
      /// Narrowing loses precision: 0.1 becomes 0.1f, which reads back as about 0.100000001490116;
      /// doubles beyond float range become infinity.
      /// </summary>
      protected override float GetXValueFromDouble(double value)
      {
         return (float)value;
      }

      protected override double GetDoubleFromXValue(float value)
      {
         // NaN stays NaN, and every other float widens to double exactly.
         return float.IsNaN(value) ? double.NaN : value;
      }
   }
}
