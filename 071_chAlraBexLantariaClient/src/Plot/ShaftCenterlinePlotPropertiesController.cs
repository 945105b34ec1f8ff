/*
 * Builds the properties dialog for a shaft centerline plot. It adds a plot-specific general pane
 * and then sorts the plot's axes into two tabs: a gap-axes tab, taken from the two Y axis groups
 * of the amplitude and phase sub-areas, and a trend X-axis tab, taken from the X group. The
 * constructor sets the dialog's Y-axis options once. After that, they are reset each time the
 * general pane reports a grouping-type change, depending on whether the curves are overlaid or
 * separated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public sealed class ShaftCenterlinePlotPropertiesController : PlotPropertiesController
    {
        /// <summary>
        /// Typed reference to the controlled plot; it must be assigned before the overridden setup
        /// methods run because they read it.
        /// </summary>
        private readonly ShaftCenterlinePlot m_shaftCenterlinePlot;

        /// <summary>
        /// Stays null when the matching list of properties items is empty, because the tab is only
        /// created when there is at least one item.
        /// </summary>
        private PlotPropertiesAxisTab m_gapAxesTab;
        private PlotPropertiesAxisTab m_trendXAxesTab;
        /// <summary>
        /// Filled by AddAxisTabs; the gap list takes every item in either gap group regardless of
        /// axis type, while the trend list is also filtered by axis type.
        /// </summary>
        private List<AxisPropertiesItem> m_gapAxesPropertiesItems;
        private List<AxisPropertiesItem> m_trendXAxesPropertiesItems;

        public ShaftCenterlinePlotPropertiesController(ShaftCenterlinePlot plot, PlotPropertiesDialog propertiesDialog)
            : base(plot, propertiesDialog)
        {
            // Assigned first because AddPlotSpecificGeneralPane and AddAxisTabs, called next, both
            // use this field.
            m_shaftCenterlinePlot = plot;

            AddPlotSpecificGeneralPane();
            AddAxisTabs();
            UpdateAxesPanesGui();
            // Applies the Y-mode options for the grouping type selected when the dialog opens;
            // later changes reach it through HandleGeneralPaneGroupingTypeChanged.
            SetYModeOptions();

            PropertiesDialog.GeneralTab.Pane.YAxisTitle =
                ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ShaftCenterline_PlotPropertiesGeneralPane_YAxisTitle;
        }

        protected override void AddAxisTabs()
        {
            var axisPropertiesItems = new List<AxisPropertiesItem>();
            // Keeps only axes that yield a properties item for this controller; the others are
            // silently skipped.
            GetValidAxes().ForEach(axis =>
            {
                AxisPropertiesItem axisPropertiesItem;
                if (axis.TryGetPropertiesItem(this, out axisPropertiesItem))
                {
                    axisPropertiesItems.Add(axisPropertiesItem);
                }
            });

            // Single throws if no group, or more than one group, contains this axis position, so
            // the plot model must define exactly one such group.
            var trendXAxisPositionGroup =
                m_shaftCenterlinePlot.PlotViewModel.PlotModel.AxisPositionGroups.Single(g =>
                    g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SpectrumAmplitude)));
            // Chooses which X axes to show, for example an X dimension of Time keeps only TimeAxis
            // items and any other dimension keeps only ValueAxis items.
            var xAxisType = !((Cartesian2DPlotModel) Plot.PlotViewModel.PlotModel).XDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.ValueAxis : AxisType.TimeAxis;
            m_trendXAxesPropertiesItems = axisPropertiesItems.Where(i =>
                    i.AxisPositionGroup.Equals(trendXAxisPositionGroup) && i.AxisType == xAxisType)
                .ToList();

            // The two gap groups are told apart only by sub-area: amplitude for the horizontal
            // group and phase for the vertical group, both on CartesianY.
            var horizontalGapAxisGroup =
                m_shaftCenterlinePlot.PlotViewModel.PlotModel.AxisPositionGroups.Single(g =>
                    g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SpectrumAmplitude)));
            var verticalGapAxisGroup =
                m_shaftCenterlinePlot.PlotViewModel.PlotModel.AxisPositionGroups.Single(g =>
                    g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SpectrumPhase)));
            // An item belonging to either gap group lands in this one list, so both gap directions
            // share a single tab.
            m_gapAxesPropertiesItems = axisPropertiesItems.Where(i =>
                    i.AxisPositionGroup.Equals(horizontalGapAxisGroup) ||
                    i.AxisPositionGroup.Equals(verticalGapAxisGroup))
                .ToList();

            if (m_gapAxesPropertiesItems.Any())
            {
                m_gapAxesTab = AddAxisTab(AxisId.CartesianY);
                m_gapAxesTab.Text = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotPropertiesTabShaftCenterlineGapAxes;
                CreatePanesForValueAxes(m_gapAxesTab, m_gapAxesPropertiesItems);
            }

            if (m_trendXAxesPropertiesItems.Any())
            {
                m_trendXAxesTab = AddAxisTab(AxisId.CartesianX);
                m_trendXAxesTab.Text = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources
                    .PlotPropertiesTabShaftCenterlineTrendXAxis;

                // The trend X tab gets a single pane with dimension selection, unlike the gap tab,
                // which gets value-axis panes.
                CreatePaneWithDimensionSelection(m_trendXAxesTab, m_trendXAxesPropertiesItems);
            }
        }

        protected override void AddPlotSpecificGeneralPane()
        {
            var shaftCenterlinePlotGeneralPane = new ShaftCenterlinePlotGeneralPropertiesPane(m_shaftCenterlinePlot);
            PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = shaftCenterlinePlotGeneralPane;
            AddSubController(shaftCenterlinePlotGeneralPane.Controller);
        }

        protected override void HandleGeneralPaneGroupingTypeChanged()
        {
            SetYModeOptions();
        }

        /// <summary>
        /// Display modes other than Overlaid and Separated leave the pane settings unchanged.
        /// </summary>
        private void SetYModeOptions()
        {
            switch (SelectedGroupingType.GetDisplayMode())
            {
                case PlotDisplayMode.Overlaid: // auto Y
                    // Overlaid curves share one axis, so the per-curve and per-quantity choices
                    // are turned off and the mode is forced to Single.
                    PropertiesDialog.GeneralTab.Pane.EnableOnePerCurveOption = false;
                    PropertiesDialog.GeneralTab.Pane.EnablePerPhysicalQuantityOptionVisibility = false;
                    PropertiesDialog.GeneralTab.Pane.YAxisMode = YAxisMode.Single;
                    break;

                case PlotDisplayMode.Separated:
                    // Separated re-enables both options but keeps the current YAxisMode rather
                    // than picking one.
                    PropertiesDialog.GeneralTab.Pane.EnableOnePerCurveOption = true;
                    PropertiesDialog.GeneralTab.Pane.EnablePerPhysicalQuantityOptionVisibility = true;
                    break;
            }
        }
    }
}
