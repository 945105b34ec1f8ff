/*
 * Per-curve axis pane controller for correlation plots. It limits the selectable series to
 * correlation series that belong to this pane's items, and preselects one when the controller is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

public sealed class CorrelationPerCurveAxisPaneController : PerCurveAxisPaneControllerBase
{
    /// <summary>
    /// This keeps SingleChannelCorrelationSeries whose Id appears in any item's SeriesIds, and it
    /// is recomputed on each access.
    /// </summary>
    public override IEnumerable<IDataSeries> AvailableSeries =>
        m_plot.PlotViewModel.PlotModel.Series.OfType<SingleChannelCorrelationSeries>()
            .Where(s => m_axisPropertiesItems.SelectMany(i => i.SeriesIds).Contains(s.Id));

    public CorrelationPerCurveAxisPaneController(PlotPropertiesController plotPropertiesController, Plot plot, PlotPropertiesAxisPane pane,
        IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems, PhysicalQuantity physicalQuantity)
        : base(plotPropertiesController, plot, pane, axisPropertiesItems, physicalQuantity)
    {
        // The first Y-channel correlation series is preferred, then any available series; the
        // selection stays null if there are none.
        m_selectedSeries = AvailableSeries.FirstOrDefault(s => s is YChannelCorrelationSeries);

        if (m_selectedSeries == null && AvailableSeries.Any())
        {
            m_selectedSeries = AvailableSeries.FirstOrDefault();
        }
    }
}
