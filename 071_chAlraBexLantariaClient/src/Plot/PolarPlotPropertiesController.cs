/*
 * Builds and keeps up the properties dialog for a polar plot. The constructor subscribes to the
 * model's overlaid-mode column and row events, installs a polar general pane, and sorts the plot's
 * axis properties items into amplitude, phase and trend X tabs before refreshing the axis panes.
 * Each pane's controller becomes a sub-controller. When an angular axis pane controller is added,
 * its origin-at-probe-location event is hooked so that, outside separated mode, the amplitude
 * panes are rebuilt from their own items. ApplyChanges writes the angular pane's origin setting
 * into the polar model before the base applies the rest, and Dispose drops the model
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Logging;
using Action = System.Action;
using EventArgs = System.EventArgs;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public sealed class PolarPlotPropertiesController : PlotPropertiesController
    {
        private readonly PolarPlot m_polarPlot;
        /// <summary>
        /// Set only when the matching tab is created in AddAxisTabs, so a tab field stays null if
        /// no item of its kind is found.
        /// </summary>
        private PlotPropertiesAxisTab m_amplitudeAxisTab;
        private PlotPropertiesAxisTab m_phaseAxisTab;
        private PlotPropertiesAxisTab m_trendXAxisTab;

        /// <summary>
        /// The order matters: events are hooked first, the general pane and axis tabs then register
        /// their sub-controllers, and UpdateAxesPanesGui runs last, once every tab exists.
        /// </summary>
        public PolarPlotPropertiesController(PolarPlot plot, PlotPropertiesDialog propertiesDialog)
            : base(plot, propertiesDialog)
        {
            m_polarPlot = plot;

            RegisterModelEvent();

            AddPlotSpecificGeneralPane();
            AddAxisTabs();

            UpdateAxesPanesGui();
        }

        /// <summary>
        /// Unsubscribes from the model before base disposal, so a later column or row change no
        /// longer reaches this controller.
        /// </summary>
        public override void Dispose()
        {
            UnregisterModelEvent();

            base.Dispose();
        }

        public override void ApplyChanges()
        {
            // SingleOrDefault yields null when no angular pane exists (no phase tab) and throws if
            // more than one is registered.
            var angularAxisPaneController = (AngularAxisPaneController)SubControllers.SingleOrDefault(c => c is AngularAxisPaneController);
            if (angularAxisPaneController != null)
            {
                // Only a real change is logged, with the old and new values; the assignment after
                // the block always runs.
                if (angularAxisPaneController.OriginAtProbeLocation != ((PolarPlotModel)Plot.PlotViewModel.PlotModel).OriginAtProbeLocation)
                {
                    UserActionLogger.Log("PolarPlot: Change origin at probe location", "plot:'{0}' at probeLocation:{1} -> atProbeLocation:{2}", Plot.PlotViewModel.PlotModel.Name, ((PolarPlotModel)Plot.PlotViewModel.PlotModel).OriginAtProbeLocation, angularAxisPaneController.OriginAtProbeLocation);
                }
                ((PolarPlotModel)Plot.PlotViewModel.PlotModel).OriginAtProbeLocation = angularAxisPaneController.OriginAtProbeLocation;
            }
            // The origin setting is written before the base applies the remaining pane changes.
            base.ApplyChanges();
        }

        protected override void AddAxisTabs()
        {
            //Axes are groupe into separated tabs:
            //   1) Amplitude
            //   2) Phase
            //   3) X-axis for the trend  (ValueAxis or TimeAxis)

            //Get all useful axes properties items
            var axisPropertiesItems = new List<AxisPropertiesItem>();
            // Axes for which TryGetPropertiesItem returns false are skipped, so every tab below
            // draws from the same filtered list.
            GetValidAxes().ForEach(axis =>
            {
                AxisPropertiesItem item;
                if (AxisPropertiesHelper.TryGetPropertiesItem(axis, this, out item))
                {
                    axisPropertiesItems.Add(item);
                }
            });

            //Amplitude
            var radialAxesPositionGroups = m_polarPlot.PlotViewModel.PlotModel.AxisPositionGroups.Where(g =>
                g.AxisPositions.Contains(new AxisPosition(AxisId.PolarAmplitude, SubAreaComponentType.OrbitMain))
                        || g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)));
            // An item is amplitude when its group holds either the polar amplitude axis on the
            // orbit area or the Cartesian Y axis on the main area.
            var amplitudeAxisPropertiesItems = axisPropertiesItems.Where(i => radialAxesPositionGroups.Contains(i.AxisPositionGroup));
            if (axisPropertiesItems.Any())
            {
                m_amplitudeAxisTab = AddAxisTab(AxisId.PolarAmplitude);
                CreatePanesForValueAxes(m_amplitudeAxisTab, amplitudeAxisPropertiesItems);
            }

            //Phase
            var angularAxesPositionGroups = m_polarPlot.PlotViewModel.PlotModel.AxisPositionGroups.Where(g =>
                    g.AxisPositions.Contains(new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.OrbitMain))
                                || g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.PolarMain)));
            // Only value-axis items can land on the phase tab; their group must hold the polar
            // angle axis on the orbit area or Cartesian Y on the polar area.
            var phaseAxisPropertiesItems = axisPropertiesItems.OfType<ValueAxisPropertiesItem>().Where(
                i => angularAxesPositionGroups.Contains(i.AxisPositionGroup));
            if (phaseAxisPropertiesItems.Any())
            {
                m_phaseAxisTab = AddAxisTab(AxisId.PolarAngle);
                CreatePaneForAngularAxis(m_phaseAxisTab, phaseAxisPropertiesItems);
            }

            //Trend X
            var trendXAxesPositionGroup = m_polarPlot.PlotViewModel.PlotModel.AxisPositionGroups.Single(g =>
                g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)));
            // The trend dimension type picks the axis type: Time gives a time axis, and any other
            // value gives a value axis.
            var xAxisType = ((PolarPlotModel)m_polarPlot.PlotViewModel.PlotModel).TrendXDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;
            // Both the group and the axis type must match, so a value-axis item in the X group is
            // left out when the trend is time based.
            var trendXAxisPropertiesItems = axisPropertiesItems.Where(i => i.AxisPositionGroup.Equals(trendXAxesPositionGroup) && i.AxisType.Equals(xAxisType));
            if (trendXAxisPropertiesItems.Any())
            {
                m_trendXAxisTab = AddAxisTab(Resources.PlotPropertiesTabAxisPolarTrendCartesianX);
                CreatePaneWithDimensionSelection(m_trendXAxisTab, trendXAxisPropertiesItems);
            }
        }

        protected override void AddPlotSpecificGeneralPane()
        {
            var generalPropertiesPane = new PolarPlotGeneralPropertiesPane(m_polarPlot);
            // The pane's own controller is added as a sub-controller so that the dialog tracks its
            // changes.
            PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = generalPropertiesPane;
            PropertiesDialog.GeneralTab.Pane.YAxisTitle = Resources.PolarYAxisTitle;

            AddSubController(generalPropertiesPane.Controller);
        }

        /// <summary>
        /// Only angular axis pane controllers are of interest here; all other added controllers are
        /// ignored.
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
            m_polarPlot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCountChanged -= OverlaidModePropertiesRowColumnCountChanged;
            m_polarPlot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPageChanged -= OverlaidModePropertiesRowColumnCountChanged;
        }

        private void RegisterModelEvent()
        {
            m_polarPlot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCountChanged += OverlaidModePropertiesRowColumnCountChanged;
            m_polarPlot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPageChanged += OverlaidModePropertiesRowColumnCountChanged;
        }

        private void OverlaidModePropertiesRowColumnCountChanged(object sender, EventArgs e)
        {
            // The overlaid layout counts are copied only when the dialog's general controller
            // exists and currently shows overlaid mode.
            var generalPlotPropertiesController = (GeneralPlotPropertiesController)SubControllers.SingleOrDefault(c => c is GeneralPlotPropertiesController);
            if (generalPlotPropertiesController != null && generalPlotPropertiesController.PlotDisplayMode == PlotDisplayMode.Overlaid)
            {
                // The lambda reads ColumnCount and RowsPerPage when it runs, not when the event
                // fires, so it picks up the latest model values.
                m_polarPlot.BeginInvoke(() =>
                {
                    generalPlotPropertiesController.PaneColumnCount = m_polarPlot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount;
                    generalPlotPropertiesController.PaneRowsPerPage = m_polarPlot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage;
                });
            }
        }

        private void CreatePaneForAngularAxis(PlotPropertiesAxisTab axisTab,
                                              IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems)
        {
            var paneForAngularAxis = new PlotPropertiesAngularAxisPane(this, Plot, axisPropertiesItems);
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
            // The old panes' controllers are removed and the tab control is cleared before the
            // panes are recreated.
            foreach (var controller in m_amplitudeAxisTab.AxisPanes.Select(p => p.Controller))
            {
                RemoveSubController(controller);
            }

            m_amplitudeAxisTab.Control = null;

            CreatePanesForValueAxes(m_amplitudeAxisTab, amplitudeAxisPropertiesItems);
        }

        private void OnAngularAxisPaneControllerOriginAtProbeLocationChanged(AngularAxisPaneController controller, Lantaria.EventArgs<bool> args)
        {
            // In separated mode the amplitude panes are left unchanged.
            if (Plot.PlotViewModel.PlotModel.DisplayMode == PlotDisplayMode.Separated)
            {
                return;
            }
            // The items are collected from the current amplitude pane controllers, so the same
            // axes are rebuilt; every controller must derive from AxisPaneControllerBase and every
            // item must be a ValueAxisPropertiesItem, or Cast throws.
            var amplitudeAxisPropertiesItems = m_amplitudeAxisTab.AxisPanes
                                                           .Select(p => p.Controller)
                                                           .Cast<AxisPaneControllerBase>()
                                                           .ToList()
                                                           .SelectMany(c => c.AxisPropertiesItems)
                                                           .Cast<ValueAxisPropertiesItem>();
            RebuildAmplitudeAxesPanes(amplitudeAxisPropertiesItems);
        }
    }
}
