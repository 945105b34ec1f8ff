/*
 * Builds the properties dialog for a spider plot. It rejects any plot that is not a SpiderPlot,
 * adds the spider general pane and sets the polar Y-axis title. It then fills one value-axis tab
 * with the properties items of polar-amplitude axes whose series dimension (amplitude, phase or
 * frequency) is switched visible in the spider plot model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public sealed class SpiderPlotPropertiesController : PlotPropertiesController
    {
        private readonly SpiderPlot _spiderPlot;

        public SpiderPlotPropertiesController(Plot plot, PlotPropertiesDialog propertiesDialog)
            : base(plot, propertiesDialog)
        {
            // Using as with a null check turns both a null plot and a wrong plot type into a
            // NotSupportedException before any pane is built.
            _spiderPlot = plot as SpiderPlot;
            if (_spiderPlot == null)
            {
                throw new NotSupportedException(@"The plot was null or cannot be cast to SpiderPlot");
            }

            AddPlotSpecificGeneralPane();
            // Runs after the cast check, because both setup methods rely on the plot being a
            // SpiderPlot.
            AddAxisTabs();
            UpdateAxesPanesGui();

            propertiesDialog.GeneralTab.Pane.PerCurveText = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotPropertiesGeneralPane_PerMeasurement;
        }

        protected override void AddAxisTabs()
        {
            var axisPropertiesItems = new List<AxisPropertiesItem>();
            GetValidAxes().ForEach(axis =>
            {
                AxisPropertiesItem axisPropertiesItem;
                if (axis.TryGetPropertiesItem(this, out axisPropertiesItem))
                {
                    axisPropertiesItems.Add(axisPropertiesItem);
                }
            });

            var spiderPlotModel = (SpiderPlotModel) _spiderPlot.PlotViewModel.Model;

            if (axisPropertiesItems.Any())
            {
                // This Where is deferred, so the filter runs only when CreatePanesForValueAxes
                // enumerates it.
                var filteredAxesPropertiesItems = axisPropertiesItems.Where(a =>
                {
                    var axesPositionGroup = a.AxisPositionGroup;
                    var distinctAxisIds = axesPositionGroup.AxisPositions.Select(p => p.AxisId).Distinct();
                    // Single throws if the group's positions span more than one axis id, so every
                    // group reached here must use exactly one id.
                    var axisId = distinctAxisIds.Single();

                    // An item passes only on a PolarAmplitude group with a visible dimension; for
                    // example, with AmplitudeVisible true and PhaseVisible false, an Amplitude
                    // item is kept and a Phase item is dropped.
                    return axisId == AxisId.PolarAmplitude &&
                           (spiderPlotModel.AmplitudeVisible && Equals(a.SeriesDimensionType, SeriesDimensionType.Amplitude) ||
                            spiderPlotModel.PhaseVisible && Equals(a.SeriesDimensionType, SeriesDimensionType.Phase) ||
                            spiderPlotModel.FrequencyVisible && Equals(a.SeriesDimensionType, SeriesDimensionType.Frequency));

                });

                // The tab depends on the unfiltered list, so it is added even when the filter
                // keeps no items.
                PlotPropertiesAxisTab xAxisTab = AddAxisTab(AxisId.PolarAngle);
                CreatePanesForValueAxes(xAxisTab, filteredAxesPropertiesItems);
            }
        }

        protected override void AddPlotSpecificGeneralPane()
        {
            var spiderPlotGeneralPane = new SpiderPlotGeneralPropertiesPane((SpiderPlot) Plot);
            PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = spiderPlotGeneralPane;
            PropertiesDialog.GeneralTab.Pane.YAxisTitle =
                ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PolarYAxisTitle;

            AddSubController(spiderPlotGeneralPane.Controller);
        }
    }
}
