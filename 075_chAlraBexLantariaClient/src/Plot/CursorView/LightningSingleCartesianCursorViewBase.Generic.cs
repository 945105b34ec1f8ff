/*
 * Adds an x dimension of type T to the single cartesian cursor view and turns the cursor's
 * position into the two values used to draw its lines. Subclasses supply the conversion between T
 * and axis doubles, the way the x value is read from a series, and the range test. Update reads x
 * first and only then y, so a failed x read leaves both lines without values.
 */
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
   public abstract class LightningSingleCartesianCursorViewBase<T> : LightningSingleCartesianCursorViewBase
   {
      protected abstract T GetXValueFromDouble(double value);

      protected abstract double GetDoubleFromXValue(T value);

      protected abstract bool GetXValue(IDataSeries series, IDimension xDimension, out T xValue);

      protected abstract bool IsXValueInDimensionRange(T xValue);

      protected IDimension XDimension { get; }

      protected LightningSingleCartesianCursorViewBase(SingleDataCursor dataCursor, IDimension xDimension, IDimension yDimension, CartesianChart chart, AxisSystemData axisSystemData, ChartAxis yChartAxis)
          : base(dataCursor, yDimension, chart, axisSystemData, yChartAxis)
      {
         // RefreshView runs inside this constructor, before any derived constructor body has run,
         // so derived fields are still unassigned at that point.
         XDimension = xDimension ?? throw new ArgumentNullException(nameof(xDimension));

         RefreshView();
      }

      protected override void Update()
      {
         var xValueRetreived = GetXValue(Series, XDimension, out var xValue);
         double? horizontalLineValue = null;

         if (xValueRetreived)
         {
            horizontalLineValue = GetDoubleFromXValue(xValue);
         }

         var yValue = 0f;

         var yValueRetreived = xValueRetreived && YDimension != null && GetYValue(out yValue);
         float? verticalLineValue = null;

         if (yValueRetreived)
         {
            verticalLineValue = yValue;
         }

         UpdateVerticalAndHorizontalLine(horizontalLineValue, verticalLineValue);
      }
   }
}
