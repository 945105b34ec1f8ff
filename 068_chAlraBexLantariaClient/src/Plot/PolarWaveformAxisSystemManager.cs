/*
 * Keeps the axis systems of a polar waveform plot in step with the series added to and removed
 * from it. Each notification is handled once per Y-axis mode (Single, GroupedByPhysicalQuantity,
 * OnePerCurve), and the resulting PolarWaveformAxisSystem objects are stored in the plot model's
 * separated axis-system elements for that mode. For each waveform series, an axis system that
 * already describes the series' Amplitude dimension is reused. Otherwise a new one is built with
 * an angular axis, a radial amplitude curve and a value axis. Removal finds the axis systems whose
 * curves show a removed series, takes them out of the model and then disposes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class PolarWaveformAxisSystemManager : AxisSystemManagerBase
    {
        private readonly PolarWaveformPlotModel m_polarWaveformPlotModel;

        public PolarWaveformAxisSystemManager(PolarWaveformPlotModel polarWaveformPlotModel)
        {
            if (polarWaveformPlotModel == null)
            {
                throw new ArgumentNullException(nameof(polarWaveformPlotModel));
            }

            m_polarWaveformPlotModel = polarWaveformPlotModel;
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Only IWaveformSeries items are handled; other series in the list are dropped.
            AddSeries(seriesList.OfType<IWaveformSeries>());
        }

        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            HandleSeriesRemoved(seriesList, YAxisMode.Single);
            HandleSeriesRemoved(seriesList, YAxisMode.GroupedByPhysicalQuantity);
            HandleSeriesRemoved(seriesList, YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeAllSeriesRemoved() { }

        public override void HandleAllSeriesRemoved()
        {
            HandleAllSeriesRemoved(YAxisMode.Single);
            HandleAllSeriesRemoved(YAxisMode.GroupedByPhysicalQuantity);
            HandleAllSeriesRemoved(YAxisMode.OnePerCurve);
        }

        /// <summary>
        /// Data-cursor notifications and disposal are ignored by this manager.
        /// </summary>
        public override void HandleBeforeDataCursorChanged() { }
        public override void HandleDataCursorChanged() { }

        public override void Dispose() { }

        private void AddSeries(IEnumerable<IWaveformSeries> series)
        {
            AddSeries(series, YAxisMode.Single);
            AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
            AddSeries(series, YAxisMode.OnePerCurve);
        }

        private void AddSeries(IEnumerable<IWaveformSeries> seriesList, YAxisMode yAxisMode)
        {
            // Collects reused and newly built axis systems alike, including ones put in the error
            // state, and hands them to the model in one call for this mode.
            List<IAxisSystemElement> axisSystemElements = new List<IAxisSystemElement>();
            foreach (IWaveformSeries series in seriesList)
            {
                PolarWaveformAxisSystem axisSystemGroup = GetPolarWaveformAxisSystem(series.Id, SeriesDimensionType.Amplitude, yAxisMode);
                if (axisSystemGroup == null)
                {
                    axisSystemGroup = new PolarWaveformAxisSystem(m_polarWaveformPlotModel, SubAreaComponentType.PolarMain);
                }

                // A series that cannot supply the plot's angular dimension gets no curve. Its axis
                // system is marked with the error state but is still passed to the model.
                if (!series.IsDimensionSupported(m_polarWaveformPlotModel.AngularDimensionType))
                {
                    axisSystemGroup.SetErrorState(series);
                    axisSystemElements.Add(axisSystemGroup);
                    continue;
                }

                // Angular axis
                var seriesConfiguration = series.SeriesConfiguration;
                var angularAxis = m_polarWaveformPlotModel.GetAngularValueAxis(yAxisMode,
                    seriesConfiguration.TachoOrientation,
                    seriesConfiguration.RotationDirection,
                    m_polarWaveformPlotModel.OriginAtProbeLocation);
                axisSystemGroup.AddAxisIfNotExist(AxisId.PolarAngle, angularAxis);

                var radialCurve = axisSystemGroup.CreateCurve(series, SeriesDimensionType.Amplitude, m_polarWaveformPlotModel.AngularDimensionType, BaselineMode.Off, false);
                // Any existing data limitation is cleared before a limit that keeps only the last
                // values along the angular dimension is applied.
                radialCurve.SeriesAdapter.ClearDataLimitation();
                radialCurve.SeriesAdapter.SetLastValuesDataLimitation(m_polarWaveformPlotModel.AngularDimensionType);

                var curveValueDimension = (CurveValueDimension)radialCurve[SeriesDimensionType.Amplitude];
                // When GetValueAxis returns an existing axis, the inversion flag set next changes
                // it for every curve already on that axis.
                curveValueDimension.ValueAxis = GetValueAxis(axisSystemGroup, yAxisMode, curveValueDimension, SubAreaComponentType.PolarMain,
                    AxisId.PolarAmplitude, AxisType.ValueAxis);
                curveValueDimension.ValueAxis.AxisInverted = series.SeriesConfiguration.AxisInverted;
                axisSystemGroup.AddAxisIfNotExist(AxisId.PolarAmplitude, curveValueDimension.ValueAxis);
                axisSystemGroup.AddCurve(radialCurve);

                axisSystemElements.Add(axisSystemGroup);
            }

            if (axisSystemElements.Any())
            {
                m_polarWaveformPlotModel.AddSeparatedAxisSystemElements(axisSystemElements.ToArray(), yAxisMode);
            }
        }

        private void HandleSeriesRemoved(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
        {
            var axisSystemGroups = m_polarWaveformPlotModel.SeparatedAxisSystemElements[yAxisMode]
               .OfType<PolarWaveformAxisSystem>()
               .ToArray();

            List<PolarWaveformAxisSystem> toBeRemovedGroups = new List<PolarWaveformAxisSystem>();
            // Only ISeries1Index items are matched. An axis system is removed when any of its
            // curves shows a removed series.
            foreach (ISeries1Index removedSeries in seriesList.OfType<ISeries1Index>())
            {
                toBeRemovedGroups.AddRange(axisSystemGroups.Where(a => a.Curves.Select(c => c.Series).Contains(removedSeries)));
            }

            if (!toBeRemovedGroups.Any())
            {
                return;
            }

            // Groups are taken out of the model before being disposed, so the model no longer
            // lists them when they are disposed.
            m_polarWaveformPlotModel.RemoveSeparatedAxisSystemElements(toBeRemovedGroups, yAxisMode);
            foreach (var removedGroup in toBeRemovedGroups)
            {
                removedGroup.Dispose();
            }
        }

        private void HandleAllSeriesRemoved(YAxisMode yAxisMode)
        {
            m_polarWaveformPlotModel.RemoveAllSeparatedAxisSystemElements(yAxisMode);
        }

        private PolarWaveformAxisSystem GetPolarWaveformAxisSystem(Guid seriesId, SeriesDimensionType radialDimensionType, YAxisMode yAxisMode)
        {
            // Returns the first axis system for this mode whose data descriptor covers the series
            // id with the given radial dimension, or null when none does.
            return m_polarWaveformPlotModel.SeparatedAxisSystemElements[yAxisMode].SelectMany(e => e.AxisSystems)
               .OfType<PolarWaveformAxisSystem>()
               .FirstOrDefault(a => a.HasAxisSystemDataDescriptor(seriesId, new[] { radialDimensionType }));
        }
    }
}
