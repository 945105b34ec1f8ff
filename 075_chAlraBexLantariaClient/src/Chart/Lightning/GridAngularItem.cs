/*
 * Holds the three chart objects that make up one angular grid position of a polar chart: its grid
 * line series, its label marker and its tick marker. The constructor stores the references as
 * given, without null checks, and the get-only properties keep them fixed for the item's lifetime.
 */
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.SeriesPolar;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class GridAngularItem
    {
        public PointLineSeriesPolar GridSeries { get; }

        public PolarEventMarker LabelMarker { get; }

        public PolarEventMarker TickMarker { get; }

        public GridAngularItem(PointLineSeriesPolar gridSeries, PolarEventMarker labelMarker, PolarEventMarker tickMarker)
        {
            GridSeries = gridSeries;
            LabelMarker = labelMarker;
            TickMarker = tickMarker;
        }
    }
}
