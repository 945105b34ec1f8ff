/*
 * Builds the properties dialog content for a waterfall cascade plot: a plot-specific general pane
 * and up to three axis tabs, X, Y and Z. The constructor stores the plot first, then hides
 * grouping on the general pane, adds the general pane, builds the axis tabs and calls
 * UpdateAxesPanesGui. An axis tab is created only when at least one axis with dimensions yields a
 * properties item for it. The general pane and each display-mode pane register their controllers
 * through AddSubController.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public sealed class WaterfallCascadePlotPropertiesController : PlotPropertiesController
    {
        /// <summary>
        /// Kept with its concrete type so that AddAxisTabs can read the plot model.
        /// </summary>
        private readonly WaterfallCascadePlot _waterfallCascadePlot;
        /// <summary>
        /// Rebuilt on each AddAxisTabs call; the X, Y and Z tabs are built from these lists.
        /// </summary>
        private List<AxisPropertiesItem> _xAxisPropertiesItems;
        private List<AxisPropertiesItem> _yAxisPropertiesItems;
        private List<AxisPropertiesItem> _zAxisPropertiesItems;

        public WaterfallCascadePlotPropertiesController(WaterfallCascadePlot waterfallCascadePlot, PlotPropertiesDialog propertiesDialog)
            : base(waterfallCascadePlot, propertiesDialog)
        {
            // Assigned before the calls below because AddAxisTabs reads this field.
            _waterfallCascadePlot = waterfallCascadePlot;
            HideGrouping();
            AddPlotSpecificGeneralPane();
            AddAxisTabs();
            UpdateAxesPanesGui();
        }

        protected override void AddAxisTabs()
        {
            var plotModel = _waterfallCascadePlot.PlotViewModel.PlotModel;
            // Single throws unless exactly one axis position group contains the main-area position
            // of the axis, so the model needs exactly one such group for each of X, Y and Z.
            AxisPositionGroup xAxesAxisPositionGroup = plotModel.AxisPositionGroups.Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)));
            AxisPositionGroup yAxesAxisPositionGroup = plotModel.AxisPositionGroups.Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)));
            AxisPositionGroup zAxesAxisPositionGroup = plotModel.AxisPositionGroups.Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.Main)));
            YAxisMode yAxisMode = SelectedYAxisMode;
            // The model must be a WaterfallCascadePlotModel or the cast throws. A time X dimension
            // selects time axes and any other dimension selects value axes; the same rule picks
            // the Z axis type below.
            var xAxisType = ((WaterfallCascadePlotModel)Plot.PlotViewModel.PlotModel).XDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;
            var zAxisType = ((WaterfallCascadePlotModel)Plot.PlotViewModel.PlotModel).ZDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;

            //x
            _xAxisPropertiesItems = new List<AxisPropertiesItem>();
            // Keeps only axes of the chosen type that carry at least one dimension. Axes for which
            // no properties item can be made are dropped without notice.
            plotModel.GetAxes(yAxisMode, xAxesAxisPositionGroup)
            .Where(a => a.Type.Equals(xAxisType) && a.Dimensions.Any())//remove empty axis because of we don't want to display it 
            .ForEach(
                axis =>
                {
                    if (AxisPropertiesHelper.TryGetPropertiesItem(axis, this, out AxisPropertiesItem axisPropertiesItem))
                    {
                        _xAxisPropertiesItems.Add(axisPropertiesItem);
                    }
                });

            //y            
            _yAxisPropertiesItems = new List<AxisPropertiesItem>();
            // Y axes are filtered by dimensions only, not by axis type.
            plotModel.GetAxes(yAxisMode, yAxesAxisPositionGroup)
           .Where(a => a.Dimensions.Any())//remove empty axis because of we don't want to display it 
            .ForEach(
                axis =>
                {
                    if (AxisPropertiesHelper.TryGetPropertiesItem(axis, this, out AxisPropertiesItem axisPropertiesItem))
                    {
                        _yAxisPropertiesItems.Add(axisPropertiesItem);
                    }
                });

            //z
            _zAxisPropertiesItems = new List<AxisPropertiesItem>();
            plotModel.GetAxes(yAxisMode, zAxesAxisPositionGroup)
            .Where(a => a.Type.Equals(zAxisType) && a.Dimensions.Any())//remove empty axis because of we don't want to display it
            .ForEach(
                axis =>
                {
                    if (AxisPropertiesHelper.TryGetPropertiesItem(axis, this, out AxisPropertiesItem axisPropertiesItem))
                    {
                        _zAxisPropertiesItems.Add(axisPropertiesItem);
                    }
                });

            if (_xAxisPropertiesItems.Any())
            {
                PlotPropertiesAxisTab xAxisTab = AddAxisTab(AxisId.CartesianX);
                PlotPropertiesAxisPane xAxisPane = CreatePaneWithDimensionSelection(xAxisTab, _xAxisPropertiesItems);
                // A time X axis gets no display scale pane. A value X axis gets one at the bottom
                // of its pane, built with the axis pane's controller.
                if (xAxisType != AxisType.TimeAxis)
                {
                    PlotPropertiesValueAxisDisplayScaleModePane xAxisDisplayScalePane = new PlotPropertiesValueAxisDisplayScaleModePane(_xAxisPropertiesItems, xAxisPane.Controller);
                    AddSubController(xAxisDisplayScalePane.Controller);
                    xAxisPane.SetBottomPane(xAxisDisplayScalePane.SeparatorText, xAxisDisplayScalePane);
                }
            }

            if (_yAxisPropertiesItems.Any())
            {
                //Y value axis
                PlotPropertiesAxisTab yAxisValueTab = AddAxisTab(AxisId.CartesianY);
                // Gets one pane per value axis group, and each pane is given a scale and decibel
                // mode pane for just its own properties items.
                foreach (PlotPropertiesAxisPane yAxisValuePane in CreatePanesForValueAxes(yAxisValueTab, _yAxisPropertiesItems))
                {
                    PlotPropertiesValueAxisDisplayScaleAndDecibelModePane yAxisValueModePane = new PlotPropertiesValueAxisDisplayScaleAndDecibelModePane(yAxisValuePane.AxisPropertiesItems, yAxisValuePane.Controller);
                    AddSubController(yAxisValueModePane.Controller);
                    yAxisValuePane.SetBottomPane(yAxisValueModePane.SeparatorText, yAxisValueModePane);
                }
            }

            if (_zAxisPropertiesItems.Any())
            {
                PlotPropertiesAxisTab zAxisTab = AddAxisTab(AxisId.CartesianZ);
                // The Z tab gets only the dimension selection pane, with no bottom pane.
                PlotPropertiesAxisPane zAxisPane = CreatePaneWithDimensionSelection(zAxisTab, _zAxisPropertiesItems);
            }
        }

        protected override void AddPlotSpecificGeneralPane()
        {
            // Places the new pane inside the general tab and registers its controller through
            // AddSubController.
            var waterfallPlotGeneralPropertiesPane = new WaterfallPlotGeneralPropertiesPane((WaterfallCascadePlot)Plot);
            PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = waterfallPlotGeneralPropertiesPane;
            AddSubController(waterfallPlotGeneralPropertiesPane.Controller);
        }

        private void HideGrouping()
        {
            // The null-conditional access makes this do nothing when the dialog, its general tab
            // or the tab's pane is missing.
            PropertiesDialog?.GeneralTab?.Pane?.HideGrouping();
        }
    }
}
