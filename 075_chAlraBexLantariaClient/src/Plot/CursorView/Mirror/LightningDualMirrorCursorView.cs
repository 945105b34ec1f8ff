/*
 * Mirror cursor view built from two float single-index dual cursor views, one for each dual data
 * cursor of the mirror cursor, sharing the same x and y dimensions. Updates refresh both child
 * views, and disposal disposes the base before the children.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView.Mirror
{
   public class LightningDualMirrorCursorView : LightningMirrorCursorViewBase
   {
      private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningDualMirrorCursorView));

      private readonly LightningDualCartesianCursorViewFloat1Index _cursorViewA;
      private readonly LightningDualCartesianCursorViewFloat1Index _cursorViewB;

      protected override LightningCursorView CursorViewA => _cursorViewA;
      protected override LightningCursorView CursorViewB => _cursorViewB;

      public LightningDualMirrorCursorView(DualMirrorDataCursor dataCursor, IValueDimension xDimension, IValueDimension yDimension, CartesianChart chart)
         : base(dataCursor, xDimension, yDimension, chart)
      {
         // FirstOrDefault yields null when no y chart axis matches the y dimension's axis, and
         // that null is passed on to both child views.
         var yChartAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
         _cursorViewA = new LightningDualCartesianCursorViewFloat1Index(dataCursor.DualDataCursorA, xDimension, yDimension, chart, yDimension.AxisSystemData, yChartAxis);
         _cursorViewB = new LightningDualCartesianCursorViewFloat1Index(dataCursor.DualDataCursorB, xDimension, yDimension, chart, yDimension.AxisSystemData, yChartAxis);

         RegisterEvents();
         RefreshView();
      }

      public override void Dispose()
      {
         try
         {
            // An exception from any of these disposals is logged and swallowed; one thrown by
            // base.Dispose skips the child disposals.
            base.Dispose();
            _cursorViewB?.Dispose();
            _cursorViewA?.Dispose();
         }
         catch (Exception e)
         {
            _logger.Error(e, null);
         }
      }

      protected override void Update()
      {
         // The null-conditional calls make this do nothing while the child fields are still
         // unassigned during construction.
         _cursorViewA?.RefreshView();
         _cursorViewB?.RefreshView();
      }

      protected override void HandleColorChange()
      {
      }
   }
}
