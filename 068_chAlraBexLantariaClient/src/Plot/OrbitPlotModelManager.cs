/*
 * Builds the separated-layout axis systems for orbit series. Only series implementing IOrbitSeries
 * are handled, and each one is placed once for every Y-axis mode. For every series, the group that
 * already holds its id is reused, or a new group is created. The group receives an orbit chart
 * plotting X against Y, plus one shared waveform system holding two curves, the X waveform at
 * chart position 0 and the Y waveform at position 1. Newly created groups are added to the plot
 * model in one batch per mode, while existing groups are extended in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class OrbitPlotModelManager : SeparatedCartesian2DPlotAxisSystemManager
    {
        /// <summary>
        /// This field is typed as OrbitPlotModel so that orbit-specific members such as
        /// XDimensionType, SupportsBaseline and SeparatedAxisSystemElements can be reached. It is
        /// the same instance passed to the base constructor.
        /// </summary>
        private readonly OrbitPlotModel m_orbitPlotModel;

        #region public methods

        public OrbitPlotModelManager(OrbitPlotModel orbitPlotModel) : base(orbitPlotModel)
        {
            if (orbitPlotModel == null) throw new ArgumentNullException("orbitPlotModel");
            m_orbitPlotModel = orbitPlotModel;
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Series that do not implement IOrbitSeries are silently ignored.
            AddSeries(seriesList.OfType<IOrbitSeries>());
        }

        public override void Dispose()
        {
            //Nothing to dispose
        }

        #endregion

        #region protected methods

        protected override Axis GetXAxis(YAxisMode yAxisMode, SeriesDimensionType xSeriesDimensionType,
            SubAreaComponentType subAreaComponentType)
        {
            // Both waveform sub-areas use a waveform X axis, and anything else uses a value axis.
            // For example, OrbitWaveformY gives WaveformXAxis, while OrbitMain gives ValueAxis.
            var axisType = (subAreaComponentType == SubAreaComponentType.OrbitWaveformX ||
                            subAreaComponentType == SubAreaComponentType.OrbitWaveformY)
                ? AxisType.WaveformXAxis
                : AxisType.ValueAxis;

            return _cartesian2DPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, axisType);
        }

        #endregion

        #region private methods

        private void AddSeries(IEnumerable<IOrbitSeries> series)
        {
            // The same series sequence is enumerated once per mode, so each mode gets its own
            // groups, systems and curves.
            AddSeries(series, YAxisMode.Single);
            AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
            AddSeries(series, YAxisMode.OnePerCurve);
        }

        private void AddSeries(IEnumerable<IOrbitSeries> seriesList, YAxisMode yAxisMode)
        {
            var axisSystemElementsToAdd = new List<IAxisSystemElement>();

            // ReSharper disable LoopCanBePartlyConvertedToQuery
            foreach (var series in seriesList)
            {
                // SingleOrDefault throws if more than one group in this mode already contains the
                // series id.
                var axisSystemGroup = GetAxisSystemGroup(yAxisMode, series);
                var isNewAxisSystemGroup = false;
                if (axisSystemGroup == null)
                {
                    axisSystemGroup = new AxisSystemGroup(m_orbitPlotModel);
                    isNewAxisSystemGroup = true;
                }

                AddSeriesToOrbitChart(series, yAxisMode, axisSystemGroup);
                AddSeriesToWaveformChart(series, yAxisMode, SeriesDimensionType.WaveformX,
                    SubAreaComponentType.OrbitWaveformX, axisSystemGroup);
                AddSeriesToWaveformChart(series, yAxisMode, SeriesDimensionType.WaveformY,
                    SubAreaComponentType.OrbitWaveformY, axisSystemGroup);

                // Only groups created in this call are collected for adding. Reused groups are
                // already in the plot model and only gain curves.
                if (isNewAxisSystemGroup && axisSystemGroup.AxisSystems != null && axisSystemGroup.AxisSystems.Any())
                {
                    axisSystemElementsToAdd.Add(axisSystemGroup);
                }
            }

            // All new groups for this mode are added in one call, which avoids one plot model
            // update per series.
            if (axisSystemElementsToAdd.Any())
            {
                m_orbitPlotModel.AddSeparatedAxisSystemElements(axisSystemElementsToAdd.ToArray(), yAxisMode);
            }
        }

        private AxisSystemGroup GetAxisSystemGroup(YAxisMode yAxisMode, IOrbitSeries series)
        {
            var axisSystemGroups =
                m_orbitPlotModel.SeparatedAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>();
            return GetAxisSystemGroupContainingSeries(series.Id, axisSystemGroups);
        }

        private static AxisSystemGroup GetAxisSystemGroupContainingSeries(Guid seriesId,
            IEnumerable<AxisSystemGroup> axisSystemGroups)
        {
            return axisSystemGroups.SingleOrDefault(asg => asg.AxisSystems.Any(axisSystem => axisSystem.GetSeriesIds().Contains(seriesId)));
        }

        private void AddSeriesToOrbitChart(IOrbitSeries series, YAxisMode yAxisMode,
            AxisSystemGroup axisSystemGroup)
        {
            // One OrbitMain system per group is expected, and SingleOrDefault throws if there are
            // two. It is created lazily on the first series that lands in the group.
            var xySystem =
                axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>()
                    .SingleOrDefault(a => a.SubAreaComponentType == SubAreaComponentType.OrbitMain);

            if (xySystem == null)
            {
                xySystem = new Cartesian2DAxisSystem(m_orbitPlotModel, SeriesDimensionType.Y,
                    SubAreaComponentType.OrbitMain);
                axisSystemGroup.AddAxisSystemIfNotExist(xySystem);
            }

            // The baseline mode is passed through only when the model supports baselines, and is
            // otherwise forced to Off.
            var curve = xySystem.CreateCurve(series, SeriesDimensionType.X, SeriesDimensionType.Y,
                m_orbitPlotModel.SupportsBaseline ? m_orbitPlotModel.BaselineMode : BaselineMode.Off, false);

            // The X and Y dimensions are cast to CurveValueDimension so that an axis can be
            // assigned to each before the axes are registered on the system and the curve is
            // added.
            var xCurveValueDimension = (CurveValueDimension)curve[SeriesDimensionType.X];
            xCurveValueDimension.ValueAxis = GetXAxis(xySystem, yAxisMode, xCurveValueDimension,
                SubAreaComponentType.OrbitMain);
            xySystem.AddAxisIfNotExist(AxisId.CartesianX, xCurveValueDimension.ValueAxis);

            var yCurveValueDimension = (CurveValueDimension)curve[SeriesDimensionType.Y];
            yCurveValueDimension.ValueAxis = GetValueAxis(xySystem, yAxisMode, yCurveValueDimension,
                SubAreaComponentType.OrbitMain, AxisId.CartesianY, AxisType.ValueAxis);
            xySystem.AddAxisIfNotExist(AxisId.CartesianY, yCurveValueDimension.ValueAxis);

            xySystem.AddCurve(curve);
        }

        private void AddSeriesToWaveformChart(IOrbitSeries series, YAxisMode yAxisMode,
            SeriesDimensionType ySeriesDimensionType, SubAreaComponentType subAreaComponentType,
            AxisSystemGroup axisSystemGroup)
        {
            // The system is looked up by OrbitWaveformXandY and not by the requested sub-area, so
            // the X and Y waveform calls share one system per group.
            var waveformSystem =
                axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>()
                    .SingleOrDefault(a => a.SubAreaComponentType == SubAreaComponentType.OrbitWaveformXandY);

            if (waveformSystem == null)
            {
                waveformSystem = new Cartesian2DAxisSystem(m_orbitPlotModel, SeriesDimensionType.Amplitude,
                    SubAreaComponentType.OrbitWaveformXandY);
                // The X axis is created only together with the system, from whichever waveform
                // sub-area arrives first. Later curves reuse it.
                var xAxis = GetXAxis(yAxisMode, m_orbitPlotModel.XDimensionType, subAreaComponentType);
                waveformSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
                axisSystemGroup.AddAxisSystemIfNotExist(waveformSystem);
            }

            var waveformCurve = waveformSystem.CreateCurve(series, m_orbitPlotModel.XDimensionType,
                ySeriesDimensionType, m_orbitPlotModel.SupportsBaseline
                    ? m_orbitPlotModel.BaselineMode
                    : BaselineMode.Off, false);

            // Position 1 for the Y waveform and 0 for the X waveform separates the two curves
            // inside the shared system.
            waveformCurve.ChartPositionIndex = subAreaComponentType == SubAreaComponentType.OrbitWaveformY ? 1 : 0;

            var yWaveformCurveValueDimension = (CurveValueDimension)waveformCurve[ySeriesDimensionType];
            // Each waveform curve gets its Y axis from its own sub-area, so the X and Y waveforms
            // can have separate Y axes.
            yWaveformCurveValueDimension.ValueAxis = GetValueAxis(waveformSystem, yAxisMode, yWaveformCurveValueDimension,
                subAreaComponentType, AxisId.CartesianY, AxisType.ValueAxis);
            waveformSystem.AddAxisIfNotExist(AxisId.CartesianY, yWaveformCurveValueDimension.ValueAxis);

            waveformSystem.AddCurve(waveformCurve);
        }

        #endregion
    }
}
