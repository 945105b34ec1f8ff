/*
 * Narrows the per-curve axis pane to the plot's data series that are named in at least one value
 * axis item's SeriesIds, and starts with the first such series selected.
 */
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <seealso cref="Lantaria.Client.Plot.PerCurveAxisPaneControllerBase" />
    public sealed class PerCurveAxisPaneController : PerCurveAxisPaneControllerBase
    {
        #region Constructors and Destructors

        /// <summary>
        /// The field is written directly rather than through SelectedSeries, so no validation,
        /// UpdateGui or SelectedSeriesChanged happens here; with no matching series the selection
        /// starts as null.
        /// </summary>
        public PerCurveAxisPaneController(PlotPropertiesController plotPropertiesController, Plot plot, PlotPropertiesAxisPane pane,
                                          System.Collections.Generic.IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems, PhysicalQuantity physicalQuantity)
            : base(plotPropertiesController, plot, pane, axisPropertiesItems, physicalQuantity)
        {
            // Set initial selected series to 1st entry in AvailableSeries
            m_selectedSeries = System.Linq.Enumerable.FirstOrDefault<ch.AlraBex.Lantaria.Client.Series.IDataSeries>(AvailableSeries);
        }

        #endregion

        #region Properties

        /// <summary>
        /// This is evaluated lazily on each enumeration, so items added or removed later change the
        /// result; order follows the plot's DataSeries.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Client.Series.IDataSeries> AvailableSeries
        {
            // For PerCurve, available series are only those which belongs to a ValueaAxisPropertiesItem
            get { return System.Linq.Enumerable.Where<ch.AlraBex.Lantaria.Client.Series.IDataSeries>(m_plot.PlotViewModel.PlotModel.DataSeries, s => System.Linq.Enumerable.SelectMany(m_axisPropertiesItems, i => i.SeriesIds).Contains(s.Id)); }
        }

        #endregion
    }
}
