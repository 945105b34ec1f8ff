using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// Manages custom labels of a BarPlotModels value axis.
   /// </summary>
   public class BarPlotModelXValueAxisCustomLabelManager
   {
      #region Fields

      private readonly BarPlotModel m_barPlotModel;
      private readonly ValueAxis m_valueAxis;
      private readonly object m_lock = new object();

      #endregion

      #region Constructors

      /// <summary>
      /// Create instance of <see cref="BarPlotModelXValueAxisCustomLabelManager"/>
      /// </summary>
      /// <param name="barPlotModel"></param>
      /// <param name="valueAxis"></param>
      public BarPlotModelXValueAxisCustomLabelManager(BarPlotModel barPlotModel, ValueAxis valueAxis)
      {
         m_barPlotModel = barPlotModel ?? throw new ArgumentNullException(nameof(barPlotModel));
         m_valueAxis = valueAxis ?? throw new ArgumentNullException(nameof(valueAxis));

         // Labels are built once before subscribing, so the axis is labelled right after
         // construction.
         Update();
         // The handler is never detached, so the model's name manager keeps this instance alive
         // for as long as the manager lives.
         m_barPlotModel.HierarchicalNameManager.PathsChanged += OnSeriesNameManagerPathsChanged;
      }

      #endregion

      #region Methods

      /// <summary>
      /// This method can be called by the user to manually force an update on the value axis of the bar plot
      /// model. Is public in case the user wants to manually force an update in cases where this object does
      /// not catch an event (e.g. when hierarchical name for certain series changes).
      /// </summary>
      public void Update()
      {
         // The lock keeps a clearing and a rebuild from interleaving when updates come from
         // several threads.
         lock (m_lock)
         {
            m_valueAxis.RemoveAllCustomLabels();

            IEnumerable<IGrouping<IDataSeries, int>> displayedBarSeries = GetBarDataSeries();

            foreach (IGrouping<IDataSeries, int> group in displayedBarSeries)
            {
               // A series may own several display indices, but only its first gets a label. The
               // other indices stay unlabelled.
               AddCustomLabelForSeries(group.Key, group.First());
            }
         }
      }

      private void OnSeriesNameManagerPathsChanged(object sender, bool commonPathChanged)
      {
         Update();
      }

      private void AddCustomLabelForSeries(IDataSeries series, int value)
      {
         // The label is the series' specific name part, so it changes when the hierarchical name
         // paths change.
         string hierarchicalLastNodeName = m_barPlotModel.HierarchicalNameManager.GetNameSpecificPart(series.HierarchicalNamedNode, NamingOptions.All);
         m_valueAxis.AddCustomLabel(value, hierarchicalLastNodeName);
      }

      /// <summary>
      /// Groups the bars across all Cartesian 2D axis systems by data series, keeping each series'
      /// display indices in encounter order.
      /// </summary>
      private IEnumerable<IGrouping<IDataSeries, int>> GetBarDataSeries()
      {
         // Get data series which are used for display (by display index) and group them
         IEnumerable<IGrouping<IDataSeries, int>> displayedSeries = m_valueAxis.AxisSystems.OfType<Cartesian2DAxisSystem>()
            .SelectMany(a => a.SingleDataList)
            .Where(b => b.DisplayIndex >= 0) // Negative values are used for not selected and therefore not displayed values
            .GroupBy(b => b.DataSeries, b => b.DisplayIndex);

         return displayedSeries;
      }

      #endregion
   }
}
