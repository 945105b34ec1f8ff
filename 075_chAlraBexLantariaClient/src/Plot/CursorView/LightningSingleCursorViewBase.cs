/*
 * Base for LightningChart cursor views bound to one data cursor, giving typed access to that
 * cursor and to its position on the view's series, in either the one-index or the two-index form.
 * Both position helpers throw InvalidOperationException unless the cursor and the series are of
 * the matching index kind. Any series modification triggers a full view refresh.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using System;


namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
   /// <summary>
   /// A cursor view for charts that are displayed using LightningChart.
   /// </summary>
   /// <remarks>
   /// Multi-cursor views that use more than one data cursor are not supported here.
   /// </remarks>
   public abstract class LightningSingleCursorViewBase : LightningCursorView, ISingleCursorViewBase
   {
      protected const int TRACKER_ANNOTATION_SIZE = 14;

      /// <summary>
      /// Direct cast: a data cursor of another kind throws InvalidCastException on access.
      /// </summary>
      public SingleDataCursor SingleDataCursor => (SingleDataCursor)DataCursor;
      public override bool IsInPrimaryMouseTrackingSession { get; set; }
      public override bool IsInSecondaryMouseTrackingSession { get ; set; }

      protected LightningSingleCursorViewBase(DataCursor.DataCursor dataCursor, Chart.Chart chart, AxisSystemData axisSystemData)
          : base(dataCursor, chart, axisSystemData)
      {
      }

      /// <summary>
      /// The out order here is mode before index, while the cursor's GetIndexesForSeries takes
      /// index before mode.
      /// </summary>
      public void GetIndexesForSeries2Indexes(out IndexMode indexMode1, out double index1, out IndexMode indexMode2, out double index2)
      {
         if (DataCursor is not SingleDataCursor2Indexes singleIndex2DataCursor || Series is not ISeries2Indexes series)
         {
            throw new InvalidOperationException();
         }

         singleIndex2DataCursor.GetIndexesForSeries(series, out index1, out indexMode1, out index2, out indexMode2);


      }

      /// <summary>
      /// Returns the mode and hands the index back through the out parameter; callers check the
      /// mode for OutOfRange before using the index.
      /// </summary>
      protected IndexMode GetIndexForSeries1Index(out double index)
      {
         if (DataCursor is not SingleDataCursor1Index singleIndex1DataCursor || Series is not ISeries1Index series1Index)
         {
            throw new InvalidOperationException();
         }

         index = singleIndex1DataCursor.GetIndexForSeries(series1Index, out var indexMode);

         return indexMode;
      }

      protected override void HandleSeriesModified()
      {
         RefreshView();
      }
   }
}
