/*
 * Builds the properties dialog for a spectrogram plot. It installs a spectrogram-specific general
 * pane, then looks up the single X, Y and Z axis position groups of the amplitude sub-area. For
 * each group, it gathers the properties items of that group's axes under the currently selected
 * Y-axis mode. The X and Z items each become a tab with dimension selection. The Y items become a
 * color-scale tab, where each value-axis pane gets an extra display-scale and decibel-mode pane
 * with its own registered sub-controller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    ///     The <see cref="PlotPropertiesController" /> for the <see cref="SpectrogramPlot" />.
    /// </summary>
    public class SpectrogramPlotPropertiesController : PlotPropertiesController
    {
        /// <summary>
        ///     The controlled <see cref="Plot" />.
        /// </summary>
        private readonly SpectrogramPlot _spectrogramPlot;

        /// <summary>
        ///     A list of properties items that are displayed in this instance of Spectrogram.
        /// </summary>
        private List<AxisPropertiesItem> _xAxisPropertiesItems;

        /// <summary>
        /// Properties items of the amplitude Y group; unlike the X and Z lists, this list is not
        /// filtered by axis type and feeds the color-scale tab.
        /// </summary>
        private List<AxisPropertiesItem> _yAxisPropertiesItems;

        /// <summary>
        ///     A list of properties items that can be selected for the z-axes.
        /// </summary>
        private List<AxisPropertiesItem> _zAxisPropertiesItems;

        /// <summary>
        /// Calls the sealed overrides directly, so _spectrogramPlot must be set before
        /// AddPlotSpecificGeneralPane reads it.
        /// </summary>
        public SpectrogramPlotPropertiesController(SpectrogramPlot spectrogramPlot, PlotPropertiesDialog propertiesDialog)
            : base(spectrogramPlot, propertiesDialog)
        {
            _spectrogramPlot = spectrogramPlot;

            AddPlotSpecificGeneralPane();
            AddAxisTabs();
            UpdateAxesPanesGui();

            PropertiesDialog.GeneralTab.Pane.YAxisTitle = Resources.SpectrogramPlot_PlotPropertiesGeneralPane_YAxisTitle;
        }

        /// <summary>
        ///     Creates the axis tabs.
        /// </summary>
        protected sealed override void AddAxisTabs()
        {
            var plotViewModel = Plot.PlotViewModel;
            var plotModel = plotViewModel.PlotModel;

            // Each Single throws unless exactly one group in the model contains the requested
            // position, so the model needs exactly one X, one Y and one Z group for the amplitude
            // sub-area.
            AxisPositionGroup xAxisGroup =
                plotModel.AxisPositionGroups.Single(g =>
                    g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SpectrumAmplitude)));
            AxisPositionGroup yAxisGroup =
                plotModel.AxisPositionGroups.Single(g =>
                    g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SpectrumAmplitude)));
            AxisPositionGroup zAxisGroup =
                plotModel.AxisPositionGroups.Single(g =>
                    g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.SpectrumAmplitude)));

            // Read once so that all three axis lookups below use the same Y-axis mode.
            YAxisMode yAxisSelection = SelectedYAxisMode;

            var spectrogramPlotModel = (SpectrogramPlotModel) Plot.PlotViewModel.PlotModel;
            // A Time dimension keeps only TimeAxis axes, and any other dimension keeps only
            // ValueAxis axes; X and Z are decided independently, so for example a time X with a
            // frequency Z mixes both kinds.
            AxisType xAxisType = !spectrogramPlotModel.XDimensionType.Equals(SeriesDimensionType.Time)
                ? AxisType.ValueAxis
                : AxisType.TimeAxis;
            AxisType zAxisType = !spectrogramPlotModel.ZDimensionType.Equals(SeriesDimensionType.Time)
                ? AxisType.ValueAxis
                : AxisType.TimeAxis;

            _xAxisPropertiesItems = new List<AxisPropertiesItem>();
            // Axes that do not provide a properties item for this controller are left out, so a
            // list can end up empty and its tab is then not added.
            plotModel.GetAxes(yAxisSelection, xAxisGroup).Where(a => a.Type.Equals(xAxisType)).ForEach(axis =>
            {
                AxisPropertiesItem axisPropertiesItem;
                if (axis.TryGetPropertiesItem(this, out axisPropertiesItem))
                {
                    _xAxisPropertiesItems.Add(axisPropertiesItem);
                }
            });

            _yAxisPropertiesItems = new List<AxisPropertiesItem>();
            // No type filter here: every axis of the Y group that yields an item is kept.
            plotModel.GetAxes(yAxisSelection, yAxisGroup).ForEach(axis =>
            {
                AxisPropertiesItem axisPropertiesItem;
                if (axis.TryGetPropertiesItem(this, out axisPropertiesItem))
                {
                    _yAxisPropertiesItems.Add(axisPropertiesItem);
                }
            });

            _zAxisPropertiesItems = new List<AxisPropertiesItem>();
            plotModel.GetAxes(yAxisSelection, zAxisGroup).Where(a => a.Type.Equals(zAxisType)).ForEach(axis =>
            {
                AxisPropertiesItem axisPropertiesItem;
                if (axis.TryGetPropertiesItem(this, out axisPropertiesItem))
                {
                    _zAxisPropertiesItems.Add(axisPropertiesItem);
                }
            });

            // Tabs are added in the order X, Z, color scale, and each appears only when its list
            // is non-empty.
            if (_xAxisPropertiesItems.Any())
            {
                PlotPropertiesAxisTab xAxisTab = AddAxisTab(AxisId.CartesianX);
                CreatePaneWithDimensionSelection(xAxisTab, _xAxisPropertiesItems);
            }

            if (_zAxisPropertiesItems.Any())
            {
                PlotPropertiesAxisTab zAxisTab = AddAxisTab(AxisId.CartesianY);
                CreatePaneWithDimensionSelection(zAxisTab, _zAxisPropertiesItems);
            }

            if (_yAxisPropertiesItems.Any())
            {
                var decibelModeGroupBox = new XtraUserControl { Dock = DockStyle.Fill };

                PlotPropertiesAxisTab colorScaleTab = AddAxisTab(ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotPropertiesTabColorScale);
                // CreatePanesForValueAxes returns the panes it built, so each one can receive an
                // extra bottom pane for the same axis items.
                foreach (PlotPropertiesAxisPane valueAxesPane in CreatePanesForValueAxes(colorScaleTab,
                             _yAxisPropertiesItems))
                {
                    var displayScalePane =
                        new PlotPropertiesValueAxisDisplayScaleAndDecibelModePane(valueAxesPane.AxisPropertiesItems,
                            valueAxesPane.Controller);
                    // Registering the pane's controller as a sub-controller is what ties its
                    // display-scale and decibel settings into this controller.
                    AddSubController(displayScalePane.Controller);

                    // The display-scale pane is placed under the value-axis pane, with its
                    // separator text as the heading.
                    valueAxesPane.SetBottomPane(displayScalePane.SeparatorText, displayScalePane);
                }

                colorScaleTab.Controls.Add(decibelModeGroupBox);
            }
        }

        /// <summary>
        ///     Adds the plot specific panes to the General tab.
        /// </summary>
        protected sealed override void AddPlotSpecificGeneralPane()
        {
            var spectrogramPlotGeneralPane = new SpectrogramPlotGeneralPropertiesPane(_spectrogramPlot);
            PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = spectrogramPlotGeneralPane;
            AddSubController(spectrogramPlotGeneralPane.Controller);
        }
    }
}
