/*
 * Builds and keeps up the properties dialog for a polar waveform plot. It follows the same
 * lifecycle as the polar plot controller: it subscribes to the model's overlaid-mode column and
 * row events, sorts axis properties items into amplitude and phase tabs, and then refreshes the
 * axis panes. It has no trend X tab and no plot-specific general pane, and it does not override
 * ApplyChanges. The phase pane is an angular distance pane, which also receives the distinct
 * dimension types of its axis groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using Action = System.Action;
using EventArgs = System.EventArgs;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public sealed class PolarWaveformPlotPropertiesController : PlotPropertiesController
    {
        private readonly PolarWaveformPlot m_polarWaveformPlot;
        private PlotPropertiesAxisTab m_amplitudeAxisTab;
        /// <summary>
        /// Null unless AddAxisTabs finds at least one phase item.
        /// </summary>
        private PlotPropertiesAxisTab m_phaseAxisTab; 
                
        /// <summary>
        /// Model events are hooked before the tabs and their sub-controllers are built, and
        /// UpdateAxesPanesGui runs once both tabs are in place.
        /// </summary>
        public PolarWaveformPlotPropertiesController(PolarWaveformPlot plot, PlotPropertiesDialog propertiesDialog)
            : base(plot, propertiesDialog)
        {
            m_polarWaveformPlot = plot;

            RegisterModelEvent();

            AddPlotSpecificGeneralPane();
            AddAxisTabs();

            UpdateAxesPanesGui();
        }

        public override void Dispose()
        {
            // Removes both model subscriptions before base disposal.
            UnregisterModelEvent();

            base.Dispose();
        }

        protected override void AddAxisTabs()
        {
            //Axes are grouped into separated tabs:
            //   1) Amplitude
            //   2) Phase

            //Get all useful axes properties items
            var axisPropertiesItems = new List<AxisPropertiesItem>();
            GetValidAxes().ForEach(axis =>
            {
                AxisPropertiesItem item;
                if (AxisPropertiesHelper.TryGetPropertiesItem(axis, this, out item))
                {
                    axisPropertiesItems.Add(item);
                }
            });

            //Amplitude
            var radialAxesPositionGroups = m_polarWaveformPlot.PlotViewModel.PlotModel.AxisPositionGroups.Where(g =>
                g.AxisPositions.Contains(new AxisPosition(AxisId.PolarAmplitude, SubAreaComponentType.OrbitMain))
                        || g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)));
            // Amplitude items belong to a group that holds polar amplitude on the orbit area or
            // Cartesian Y on the main area.
            var amplitudeAxisPropertiesItems = axisPropertiesItems.Where(i => radialAxesPositionGroups.Contains(i.AxisPositionGroup));
            if (axisPropertiesItems.Any())
            {
                m_amplitudeAxisTab = AddAxisTab(AxisId.PolarAmplitude);
                CreatePanesForValueAxes(m_amplitudeAxisTab, amplitudeAxisPropertiesItems);
            }

            //Phase
            var angularAxesPositionGroups = m_polarWaveformPlot.PlotViewModel.PlotModel.AxisPositionGroups.Where(g => g.AxisPositions.Contains(
                    new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.OrbitMain)));
            // Unlike the polar plot, only the polar angle axis on the orbit area marks a group as
            // phase, and only value-axis items qualify.
            var phaseAxisPropertiesItems = axisPropertiesItems.OfType<ValueAxisPropertiesItem>().Where(
                i => angularAxesPositionGroups.Contains(i.AxisPositionGroup));
            if (phaseAxisPropertiesItems.Any())
            {
                m_phaseAxisTab = AddAxisTab(AxisId.PolarAngle);
                CreatePaneForAngularAxis(m_phaseAxisTab, phaseAxisPropertiesItems);
            }
        }

        protected override void AddPlotSpecificGeneralPane()
        {
            // Only the Y axis title is set here; no pane or sub-controller is added to the general
            // tab.
            this.PropertiesDialog.GeneralTab.Pane.YAxisTitle = Resources.PolarYAxisTitle;
        }

        /// <summary>
        /// Only angular axis pane controllers get their origin event hooked; all others pass
        /// through untouched.
        /// </summary>
        protected override void HandleSubControllerAdded(IPlotPropertiesController controller)
        {
            if (controller is AngularAxisPaneController)
            {
                RegisterAngularAxisPaneControllerEvents((AngularAxisPaneController)controller);
            }
        }

        protected override void HandleSubControllerRemoved(IPlotPropertiesController controller)
        {
            if (controller is AngularAxisPaneController)
            {
                UnregisterAngularAxisPaneControllerEvents((AngularAxisPaneController)controller);
            }
        }

        private void UnregisterModelEvent()
        {
            m_polarWaveformPlot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCountChanged -= OverlaidModePropertiesRowColumnCountChanged;
            m_polarWaveformPlot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPageChanged -= OverlaidModePropertiesRowColumnCountChanged;
        }

        private void RegisterModelEvent()
        {
            m_polarWaveformPlot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCountChanged += OverlaidModePropertiesRowColumnCountChanged;
            m_polarWaveformPlot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPageChanged += OverlaidModePropertiesRowColumnCountChanged;
        }

        private void OverlaidModePropertiesRowColumnCountChanged(object sender, EventArgs e)
        {
            // SingleOrDefault throws if more than one general controller is registered and yields
            // null if there is none.
            var generalPlotPropertiesController = (GeneralPlotPropertiesController)SubControllers.SingleOrDefault(c => c is GeneralPlotPropertiesController);
            if (generalPlotPropertiesController != null && generalPlotPropertiesController.PlotDisplayMode == PlotDisplayMode.Overlaid)
            {
                // The model's counts are read when the queued delegate runs, so rapid column and
                // row changes end up with the latest values.
                m_polarWaveformPlot.BeginInvoke(() =>
                {
                    generalPlotPropertiesController.PaneColumnCount = m_polarWaveformPlot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount;
                    generalPlotPropertiesController.PaneRowsPerPage = m_polarWaveformPlot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage;
                });
            }
        }

        private void CreatePaneForAngularAxis(PlotPropertiesAxisTab axisTab,
                                              IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems)
        {
            // Collects the dimension types of every phase item's axis group, with no repeats, in
            // first-seen order; for example, groups giving [Time, Value] and [Value, Angle] yield
            // [Time, Value, Angle].
            var dimensionTypesList = new List<SeriesDimensionType>();

            foreach (var i in axisPropertiesItems)
            {
                m_polarWaveformPlot.PlotViewModel.PlotModel.GetAllDimensionTypesForAxis(i.AxisPositionGroup)
                           .Where(t => !dimensionTypesList.Contains(t))
                           .ForEach(dimensionTypesList.Add);
            }

            // The merged type list goes to the angular distance pane together with the items, and
            // the pane's controller is then registered.
            var paneForAngularAxis = new PlotPropertiesAngularDistanceAxisPane(this, Plot, axisPropertiesItems,
                                                                               dimensionTypesList);
            axisTab.Control = paneForAngularAxis;

            AddSubController(paneForAngularAxis.Controller);
        }

        private void RegisterAngularAxisPaneControllerEvents(AngularAxisPaneController angularAxisPaneController)
        {
            if (angularAxisPaneController == null)
            {
                return;
            }

            angularAxisPaneController.OriginAtProbeLocationChanged += OnAngularAxisPaneControllerOriginAtProbeLocationChanged;
        }

        private void UnregisterAngularAxisPaneControllerEvents(AngularAxisPaneController angularAxisPaneController)
        {
            if (angularAxisPaneController == null)
            {
                return;
            }

            angularAxisPaneController.OriginAtProbeLocationChanged -= OnAngularAxisPaneControllerOriginAtProbeLocationChanged;
        }

        private void RebuildAmplitudeAxesPanes(IEnumerable<ValueAxisPropertiesItem> amplitudeAxisPropertiesItems)
        {
            // Each existing amplitude pane controller is detached before the tab control is
            // cleared and rebuilt from the given items.
            foreach (var controller in m_amplitudeAxisTab.AxisPanes.Select(p => p.Controller))
            {
                RemoveSubController(controller);
            }

            m_amplitudeAxisTab.Control = null;

            CreatePanesForValueAxes(m_amplitudeAxisTab, amplitudeAxisPropertiesItems);
        }

        private void OnAngularAxisPaneControllerOriginAtProbeLocationChanged(AngularAxisPaneController controller, Lantaria.EventArgs<bool> args)
        {
            // Rebuilding is skipped in separated display mode.
            if (Plot.PlotViewModel.PlotModel.DisplayMode == PlotDisplayMode.Separated)
            {
                return;
            }
            // The rebuild reuses the items of the current amplitude panes; here each controller
            // must be an AxisPaneController and each item a ValueAxisPropertiesItem, or Cast
            // throws.
            var amplitudeAxisPropertiesItems = m_amplitudeAxisTab.AxisPanes
                                                           .Select(p => p.Controller)
                                                           .Cast<AxisPaneController>()
                                                           .ToList()
                                                           .SelectMany(c => c.AxisPropertiesItems)
                                                           .Cast<ValueAxisPropertiesItem>();
            RebuildAmplitudeAxesPanes(amplitudeAxisPropertiesItems);
        }
    }
}
