/*
 * Keeps a polar plot's overlaid axis systems in step with the vector series added to or removed
 * from it. For each added vector series and each of the three Y-axis modes, it finds or creates an
 * axis system group and places an amplitude trend curve, a phase trend curve and a polar curve in
 * it. Groups and polar axis systems are reused when an existing curve's configuration is
 * compatible under the model's origin-at-probe setting, so compatible series share axes. Removal
 * is handed per mode to a helper or to the model, which holds all shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static ch.AlraBex.Lantaria.SystemUnitsProvider;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class OverlaidPolarAxisSystemManager : AxisSystemManagerBase
    {
        private readonly PolarPlotModel _polarPlotModel;
        public OverlaidPolarAxisSystemManager(PolarPlotModel polarPlotModel)
        {
            _polarPlotModel = polarPlotModel ?? throw new ArgumentNullException(Properties.Resources.S_0016);
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Series that are not vector series are ignored without error.
            AddSeries(seriesList.OfType<IVectorSeries>());
        }

        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            // Each mode keeps its own collection of overlaid elements, so every removal is
            // repeated for all three modes.
            AxisSystemHelper.HandleSeriesRemoved(_polarPlotModel, seriesList, YAxisMode.Single);
            AxisSystemHelper.HandleSeriesRemoved(_polarPlotModel, seriesList, YAxisMode.GroupedByPhysicalQuantity);
            AxisSystemHelper.HandleSeriesRemoved(_polarPlotModel, seriesList, YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeAllSeriesRemoved()
        {
        }

        public override void HandleAllSeriesRemoved()
        {
            HandleAllSeriesRemoved(YAxisMode.Single);
            HandleAllSeriesRemoved(YAxisMode.GroupedByPhysicalQuantity);
            HandleAllSeriesRemoved(YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeDataCursorChanged()
        {
        }

        public override void HandleDataCursorChanged()
        {
        }

        public override void Dispose()
        {
        }

        private void HandleAllSeriesRemoved(YAxisMode yAxisMode)
        {
            _polarPlotModel.RemoveAllOverlaidAxisSystemElements(yAxisMode, true);
        }

        /// <summary>
        /// Returns the first group in this mode's elements that has an axis system with no curves
        /// or a curve whose vector series is compatible with the given one, or null if none match.
        /// A group holding an empty axis system accepts any series.
        /// </summary>
        private AxisSystemGroup GetAxisSystemGroup(YAxisMode axisMode, IVectorSeries vectorSeries)
        {
            var candidateAxisSystemGroups = _polarPlotModel.OverlaidAxisSystemElements[axisMode].OfType<AxisSystemGroup>();

            foreach (AxisSystemGroup axisSystemGroup in candidateAxisSystemGroups)
            {
                foreach (AxisSystem.AxisSystem axisSystem in axisSystemGroup.AxisSystems)
                {
                    if (!axisSystem.Curves.Any())
                        return axisSystemGroup;

                    foreach (IVectorSeries series in axisSystem.Curves.Select(c => c.Series).OfType<IVectorSeries>())
                    {
                        if (series.VectorSeriesConfiguration.IsCompatibleWith(vectorSeries.VectorSeriesConfiguration, _polarPlotModel.OriginAtProbeLocation))
                            return axisSystemGroup;
                    }
                }
            }
            return null;
        }

        private void AddSeries(IEnumerable<IVectorSeries> seriesList)
        {
            foreach (IVectorSeries series in seriesList)
            {
                AddSeries(series, YAxisMode.Single);
                AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
                AddSeries(series, YAxisMode.OnePerCurve);
            }
            // Layout is checked once per mode after the whole batch, not after each series.
            _polarPlotModel.CheckOverlaidLayout(YAxisMode.Single);
            _polarPlotModel.CheckOverlaidLayout(YAxisMode.GroupedByPhysicalQuantity);
            _polarPlotModel.CheckOverlaidLayout(YAxisMode.OnePerCurve);
        }

        private void AddSeries(IVectorSeries series, YAxisMode yAxisMode)
        {
            var axisSystemGroup = GetAxisSystemGroup(yAxisMode, series);

            var isNewAxisSystemGroup = false;
            // No matching group yet: a new one is filled first and registered with the model only
            // at the end of this method.
            if (axisSystemGroup == null)
            {
                axisSystemGroup = new AxisSystemGroup(_polarPlotModel);
                isNewAxisSystemGroup = true;
            }

            // Both trend calls land in the same Cartesian axis system: the first call creates it
            // and adds it to the group, and the second call finds it there.
            AddSeriesToTrendCharts(series, yAxisMode, SeriesDimensionType.Amplitude, axisSystemGroup, SubAreaComponentType.PolarAmplitude);
            AddSeriesToTrendCharts(series, yAxisMode, SeriesDimensionType.Phase, axisSystemGroup, SubAreaComponentType.PolarPhase);

            AddSeriesToPolarChart(series, yAxisMode, axisSystemGroup);

            if (isNewAxisSystemGroup)
            {
                // Existing groups are already in the model's collection, so only a new group is
                // added, which avoids registering it twice.
                _polarPlotModel.AddOverlaidAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);
            }
        }

        private void AddSeriesToPolarChart(IVectorSeries series, YAxisMode yAxisMode, AxisSystemGroup axisSystemGroup)
        {
            var polarAxisSystem = GetPolarAxisSystem(yAxisMode, series.VectorSeriesConfiguration, axisSystemGroup);

            // Baseline mode is passed only when the model supports baselines; otherwise the enum's
            // default value is used.
            var curve = polarAxisSystem.CreateCurve(series, SeriesDimensionType.Amplitude, SeriesDimensionType.Phase,
                                                     _polarPlotModel.SupportsBaseline ? _polarPlotModel.BaselineMode : default(BaselineMode), _polarPlotModel.ApplySlowRollCompensation);

            var curveAmplitude = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
            curveAmplitude.ValueAxis = GetValueAxis(polarAxisSystem, yAxisMode, curveAmplitude, SubAreaComponentType.PolarMain, AxisId.PolarAmplitude, AxisType.ValueAxis);

            // Adds the amplitude axis only when the polar system has none yet, so a reused system
            // keeps its existing axis.
            polarAxisSystem.AddAxisIfNotExist(AxisId.PolarAmplitude, curveAmplitude.ValueAxis);

            polarAxisSystem.AddCurve(curve);

            // A freshly created polar axis system joins the group here; a reused one is already a
            // member and is not added again.
            axisSystemGroup.AddAxisSystemIfNotExist(polarAxisSystem);
        }

        private void AddSeriesToTrendCharts(IVectorSeries series, YAxisMode yAxisMode, SeriesDimensionType ySeriesDimensionType, AxisSystemGroup axisSystemGroup, SubAreaComponentType subAreaComponentType)
        {
            var trendAxisSystem = GetTrendAxisSystem(_polarPlotModel.TrendXDimensionType, axisSystemGroup, yAxisMode, subAreaComponentType);

            var curve = trendAxisSystem.CreateCurve(series, _polarPlotModel.TrendXDimensionType, ySeriesDimensionType,
                                                    _polarPlotModel.SupportsBaseline ? _polarPlotModel.BaselineMode : default(BaselineMode), _polarPlotModel.ApplySlowRollCompensation);

            // Chooses which stacked trend chart holds the curve: with the European convention
            // amplitude goes to index 0 and phase to 1; with any other convention amplitude is 1
            // and phase is 0.
            curve.ChartPositionIndex = PlotLayoutConvention.DefaultConvention == PlotLayoutConventions.European
                ? (subAreaComponentType == SubAreaComponentType.PolarAmplitude ? 0 : 1)
                : (subAreaComponentType == SubAreaComponentType.PolarAmplitude ? 1 : 0);

            // Despite its name, this holds whichever dimension is passed in, so on the phase call
            // it is the phase dimension.
            var curveAmplitude = (CurveValueDimension)curve[ySeriesDimensionType];
            curveAmplitude.ValueAxis = GetValueAxis(trendAxisSystem, yAxisMode, curveAmplitude, subAreaComponentType, AxisId.CartesianY, AxisType.ValueAxis);
            // The Y axis is shared per trend axis system: only the first curve's axis is added,
            // and later curves keep their own ValueAxis reference.
            trendAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, curveAmplitude.ValueAxis);

            trendAxisSystem.AddCurve(curve);

            axisSystemGroup.AddAxisSystemIfNotExist(trendAxisSystem);
        }

        /// <summary>
        /// Uses the same matching rule as group lookup. When nothing matches, it builds a new polar
        /// axis system with an angular axis derived from probe orientation, tacho orientation,
        /// rotation direction and the origin flag, and leaves it to the caller to add it to the
        /// group.
        /// </summary>
        private PolarAxisSystem GetPolarAxisSystem(YAxisMode yAxisMode, VectorSeriesConfiguration seriesConfiguration, AxisSystemGroup axisSystemGroup)
        {
            var polarAxisSystems = axisSystemGroup.AxisSystems.OfType<PolarAxisSystem>();

            foreach (PolarAxisSystem polarAxisSystem in polarAxisSystems)
            {
                if (!polarAxisSystem.Curves.Any())
                    return polarAxisSystem;

                foreach (IVectorSeries series in polarAxisSystem.Curves.Select(c => c.Series).OfType<IVectorSeries>())
                {
                    if (series.VectorSeriesConfiguration.IsCompatibleWith(seriesConfiguration, _polarPlotModel.OriginAtProbeLocation))
                        return polarAxisSystem;
                }
            }

            var polar = new PolarAxisSystem(this._polarPlotModel, SubAreaComponentType.PolarMain);

            var angularAxis = _polarPlotModel.GetAngularValueAxis(yAxisMode, seriesConfiguration.ProbeOrientation,
                                                                seriesConfiguration.TachoOrientation, seriesConfiguration.RotationDirection, _polarPlotModel.OriginAtProbeLocation);

            polar.AddAxisIfNotExist(AxisId.PolarAngle, angularAxis);

            return polar;
        }

        private Cartesian2DAxisSystem GetTrendAxisSystem(SeriesDimensionType xSeriesDimensionType, AxisSystemGroup axisSystemGroup, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType)
        {
            // SingleOrDefault throws if a group holds more than one Cartesian axis system; this
            // class adds at most one per group.
            var trendAxisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().SingleOrDefault();

            if (trendAxisSystem == null)
            {
                // A time X dimension gets a time axis; every other dimension gets a value axis.
                var xAxisType = xSeriesDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;

                trendAxisSystem = new Cartesian2DAxisSystem(_polarPlotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.PolarAmplitudeAndPhase);

                // The X axis is requested with the sub-area of the first call, the amplitude one,
                // and the phase curve then reuses it.
                var trendXAxis = _polarPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, xAxisType);
                trendAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, trendXAxis);
            }
            return trendAxisSystem;
        }
    }
}
