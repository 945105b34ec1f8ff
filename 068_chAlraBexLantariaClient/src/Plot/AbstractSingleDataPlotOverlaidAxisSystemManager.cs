/*
 * Keeps single-data plot elements for every y-axis mode in step with series being added, removed
 * or cleared, making each change under the base write lock. Subclasses supply the axis system for
 * a dimension and the per-mode add logic. They build elements through AddSingleDatas or
 * AddSingleData, and both go through CreateSingleData, which maps the measurement type, picks the
 * axis system, assigns a display index and attaches the value axis. Each created element is then
 * recorded per data series, and the first element recorded for a series subscribes to its
 * VisibleRankChanged event, which removal undoes.
 */
#nullable enable

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal abstract class AbstractSingleDataPlotOverlaidAxisSystemManager : AbstractLiveDataAxisSystemManager
    {
        /// <summary>
        /// Id under which the value axis is looked up and added on every axis system this manager
        /// fills.
        /// </summary>
        private readonly AxisId m_yAxisId;

        protected abstract SingleDataAxisSystem GetAxisSystem(SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType);

        protected abstract void AddSeries(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode);

        protected SingleDataPlotModel SingleDataPlotModel { get; }

        /// <summary>
        /// Keys are added together with the VisibleRankChanged subscription and removed together
        /// with the unsubscription, so a key marks a series this manager listens to.
        /// </summary>
        protected Dictionary<IDataSeries, List<SingleData>> SingleDataListForDataSeries { get; }

        /// <summary>
        /// Holds one group per YAxisMode value, filled in the constructor, so indexing by any mode
        /// finds a group until Dispose clears them.
        /// </summary>
        protected Dictionary<YAxisMode, PlotMeasurementsGroup> PlotMeasurementsGroups { get; }

        protected AbstractSingleDataPlotOverlaidAxisSystemManager(SingleDataPlotModel singleDataPlotModel, AxisId yAxisId)
        {
            if (singleDataPlotModel == null)
            {
                throw new ArgumentNullException(nameof(singleDataPlotModel));
            }
            SingleDataPlotModel = singleDataPlotModel;
            m_yAxisId = yAxisId;
            PlotMeasurementsGroups = new Dictionary<YAxisMode, PlotMeasurementsGroup>();
            SingleDataListForDataSeries = new Dictionary<IDataSeries, List<SingleData>>();
            // Every mode except OnePerCurve passes true to the group constructor.
            foreach (YAxisMode yAxisMode in Enum.GetValues(typeof(YAxisMode)))
            {
                PlotMeasurementsGroups.Add(
                    yAxisMode,
                    new PlotMeasurementsGroup(yAxisMode != YAxisMode.OnePerCurve));
            }
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // An empty list returns before the lock is taken, so no subclass AddSeries call runs.
            if (!seriesList.Any())
            {
                return;
            }
            Lock.EnterWriteLock();
            try
            {
                // Series are added for all three modes, not only the model's current YAxisMode, so
                // the groups for the other modes are filled as well.
                AddSeries(seriesList, YAxisMode.Single);
                AddSeries(seriesList, YAxisMode.GroupedByPhysicalQuantity);
                AddSeries(seriesList, YAxisMode.OnePerCurve);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            Lock.EnterWriteLock();
            try
            {
                // After the first call the data series are already gone from
                // SingleDataListForDataSeries, and removing an event handler that is not attached
                // does nothing in C#, so the later calls only change their own group.
                RemoveSeries(seriesList, YAxisMode.Single);
                RemoveSeries(seriesList, YAxisMode.GroupedByPhysicalQuantity);
                RemoveSeries(seriesList, YAxisMode.OnePerCurve);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        public override void HandleBeforeAllSeriesRemoved()
        {
            // Nothing to do here
        }

        public override void HandleAllSeriesRemoved()
        {
            Lock.EnterWriteLock();
            try
            {
                // The first call clears the shared per-series map and unsubscribes every series.
                // The calls for the other modes only clear their own group and overlaid elements.
                RemoveAllSeries(YAxisMode.Single);
                RemoveAllSeries(YAxisMode.GroupedByPhysicalQuantity);
                RemoveAllSeries(YAxisMode.OnePerCurve);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        public override void HandleBeforeDataCursorChanged()
        {
            // Nothing to do here
        }

        public override void HandleDataCursorChanged()
        {
            // Nothing to do here
        }

        public override void CheckLiveDataValidity()
        {
            // Only the group for the model's current y-axis mode is checked.
            PlotMeasurementsGroups[SingleDataPlotModel.YAxisMode]
                .Measurements
                .ForEach(
                    x => x.CheckLiveDataValidity());
        }

        public override void Dispose()
        {
            // Measurements are removed from every group before the groups themselves are dropped.
            if (PlotMeasurementsGroups != null)
            {
                foreach (PlotMeasurementsGroup plotMeasurementsGroup in PlotMeasurementsGroups.Values)
                {
                    plotMeasurementsGroup.RemoveAllMeasurements();
                }
                PlotMeasurementsGroups.Clear();
            }
        }

        protected void RegisterSingleDataToSeries(SingleData singleData)
        {
            List<SingleData> singleDataForSeries;
            // The first element seen for a series creates its list and subscribes. Later elements
            // for the same series are only appended, so this path attaches the handler once per
            // series.
            if (!SingleDataListForDataSeries.TryGetValue(singleData.DataSeries, out singleDataForSeries))
            {
                singleDataForSeries = new List<SingleData>();
                SingleDataListForDataSeries.Add(singleData.DataSeries, singleDataForSeries);
                RegisterSeriesEvents(singleData.DataSeries);
            }
            singleDataForSeries.Add(singleData);
        }

        protected virtual void RemoveSeries(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
        {
            // Grouping is checked against the model for this mode before any measurement is
            // removed.
            AxisSystemHelper.CheckAxisSystemGrouping(SingleDataPlotModel, yAxisMode);

            PlotMeasurementsGroups[yAxisMode].RemoveMeasurementsForSeries(seriesList);

            // Only IDataSeries entries carry event subscriptions and map entries. Other series
            // types are affected only through the group removal above.
            foreach (IDataSeries dataSeries in seriesList.OfType<IDataSeries>())
            {
                UnregisterSeriesEvents(dataSeries);
                SingleDataListForDataSeries.Remove(dataSeries);
            }
        }

        protected virtual void RemoveAllSeries(YAxisMode yAxisMode)
        {
            PlotMeasurementsGroups[yAxisMode].RemoveAllMeasurements();

            // The keys are enumerated before Clear, because changing a dictionary during its own
            // enumeration throws.
            foreach (IDataSeries dataSeries in SingleDataListForDataSeries.Keys)
            {
                UnregisterSeriesEvents(dataSeries);
            }
            SingleDataListForDataSeries.Clear();

            SingleDataPlotModel.RemoveAllOverlaidAxisSystemElements(yAxisMode, true);
        }

        protected void AddSingleDatas(IEnumerable<SingleDataPlotMeasurements> singleDataPlotMeasurements, YAxisMode yAxisMode)
        {
            // With nothing to add, the method returns before any axis system is touched.
            if (!singleDataPlotMeasurements.Any())
            {
                return;
            }
            List<SingleData> singleDataList = new();
            SingleDataAxisSystem? axisSystemForSingleDatas = null;
            SingleDataAxisSystem? previousAxisSystemForSingleDatas = null;
            // Stays -1 until the first element sets it from the target axis system.
            int minDisplayIndex = -1;

            for (int i = 0; i < singleDataPlotMeasurements.Count(); i++)
            {
                SingleDataPlotMeasurements singleDataPlotMeasurement = singleDataPlotMeasurements.ElementAt(i);

                SingleData singleData;
                // Each supported measurement kind supplies its AmplitudeDimension. Any other kind
                // is skipped by continue and yields no element.
                if (singleDataPlotMeasurements.ElementAt(i) is ScalarSingleDataPlotMeasurements scalarSingleDataPlotMeasurements)
                {
                    singleData = CreateSingleData(singleDataPlotMeasurement, scalarSingleDataPlotMeasurements.AmplitudeDimension, yAxisMode, out axisSystemForSingleDatas);
                }
                else if (singleDataPlotMeasurements.ElementAt(i) is VectorSingleDataPlotMeasurements vectorSingleDataPlotMeasurements)
                {
                    singleData = CreateSingleData(singleDataPlotMeasurement, vectorSingleDataPlotMeasurements.AmplitudeDimension, yAxisMode, out axisSystemForSingleDatas);
                }
                else if (singleDataPlotMeasurements.ElementAt(i) is PhasorSingleDataPlotMeasurements phasorSingleDataPlotMeasurements)
                {
                    singleData = CreateSingleData(singleDataPlotMeasurement, phasorSingleDataPlotMeasurements.AmplitudeDimension, yAxisMode, out axisSystemForSingleDatas);
                }
                else if (singleDataPlotMeasurements.ElementAt(i) is FrequencyLineSingleDataPlotMeasurements frequencyLineSingleDataPlotMeasurements)
                {
                    singleData = CreateSingleData(singleDataPlotMeasurement, frequencyLineSingleDataPlotMeasurements.AmplitudeDimension, yAxisMode, out axisSystemForSingleDatas);
                }
                else continue;

                // All elements of one call must land in one axis system, because the whole batch
                // is added to the last one found. A mismatch throws before anything is added.
                if (previousAxisSystemForSingleDatas != null && axisSystemForSingleDatas != previousAxisSystemForSingleDatas)
                {
                    throw new NotSupportedException(Properties.Resources.singleDataAxisSystemNotTheSame);
                }

                if (i == 0)
                {
                    // Numbering continues after the highest existing DisplayIndex when any
                    // existing element is visible, otherwise it starts at 0. For example, existing
                    // indices 0, 2 and 5 with one of them visible give 6, so three new visible
                    // elements get 6, 7 and 8.
                    minDisplayIndex = axisSystemForSingleDatas.SingleDataList.Any(sd => sd.Visible) ? axisSystemForSingleDatas.SingleDataList.Select(sd => sd.DisplayIndex).Max() + 1 : 0;
                }
                // Replaces the index CreateSingleData chose, so a batch is numbered consecutively.
                // Elements that are neither visible nor holding data get -1 and do not use up a
                // number.
                singleData.DisplayIndex = (singleData.Visible || singleData.HasData ? minDisplayIndex++ : -1);

                singleDataList.Add(singleData);

                previousAxisSystemForSingleDatas = axisSystemForSingleDatas;

            }

            // Add all SingleData at the end
            axisSystemForSingleDatas?.AddSingleDatas(singleDataList);

            // Series are registered only after the batch is in the axis system. When no
            // measurement was recognised the list is empty and the null-conditional call above
            // added nothing.
            singleDataList.ForEach(RegisterSingleDataToSeries);
        }

        protected void AddSingleData(SingleDataPlotMeasurements plotMeasurement, SingleDataPlotMeasurementDimension plotMeasurementDimension, YAxisMode yAxisMode)
        {
            // Single-element path: keeps the DisplayIndex that CreateSingleData picked and adds
            // the element straight to that axis system.
            SingleData singleData = CreateSingleData(plotMeasurement, plotMeasurementDimension, yAxisMode, out SingleDataAxisSystem axisSystem);
            axisSystem.AddSingleData(singleData, true);
            RegisterSingleDataToSeries(singleData);
        }

        /// <summary>
        /// No-op hook called when a registered series raises VisibleRankChanged; subclasses
        /// override it to react.
        /// </summary>
        protected virtual void OnSeriesVisibleRankChanged(IDataSeries series, EventArgs args)
        {
        }

        private SingleData CreateSingleData(SingleDataPlotMeasurements plotMeasurement, SingleDataPlotMeasurementDimension plotMeasurementDimension, YAxisMode yAxisMode, out SingleDataAxisSystem axisSystem)
        {
            SeriesDimensionType seriesDimensionType;

            SubAreaComponentType subAreaComponentType;
            // Each measurement data type maps to a matching series dimension and sub-area
            // component. Any other value throws NotSupportedException naming the type.
            switch (plotMeasurementDimension.MeasurementDataType)
            {
                case MeasurementDataType.Amplitude:
                    seriesDimensionType = SeriesDimensionType.Amplitude;
                    subAreaComponentType = SubAreaComponentType.SingleDataAmplitude;
                    break;

                case MeasurementDataType.Phase:
                    seriesDimensionType = SeriesDimensionType.Phase;
                    subAreaComponentType = SubAreaComponentType.SingleDataPhase;
                    break;

                case MeasurementDataType.Frequency:
                    seriesDimensionType = SeriesDimensionType.Frequency;
                    subAreaComponentType = SubAreaComponentType.SingleDataFrequency;
                    break;

                default:
                    throw new NotSupportedException($"{Properties.Resources.measurementDataTypeNotSupported}: {plotMeasurementDimension.MeasurementDataType}");
            }

            axisSystem = GetAxisSystem(seriesDimensionType, yAxisMode, subAreaComponentType);

            // A dimension without a chart position gets -1.
            if (!SingleDataPlotModel.TryGetChartPositionIndex(seriesDimensionType, out int chartPositionIndex))
            {
                chartPositionIndex = -1;
            }

            SingleDataDimension plotSingleDataDimension = new(plotMeasurement, plotMeasurementDimension);

            // Baseline mode is forced Off when the model does not support baselines.
            SingleData singleData =
                new( plotMeasurement,
                     axisSystem,
                     plotSingleDataDimension,
                     SingleDataPlotModel.SupportsBaseline ? SingleDataPlotModel.BaselineMode : BaselineMode.Off,
                     SingleDataPlotModel.ApplySlowRollCompensation,
                     axisSystem.Active)
                { ChartPositionIndex = chartPositionIndex };
            if (singleData.Visible || singleData.HasData)
            {
                // An element whose series already has an entry in this axis system takes that
                // entry's slot, so re-adding a series does not move it. Otherwise it goes after
                // the highest index when something is visible, or to 0. For example, existing
                // indices -1 and 3 with the 3 visible give 4.
                SingleData? oldSingleData = axisSystem.SingleDataList.FirstOrDefault(sd => sd.Series.Id.Equals(singleData.Series.Id));

                if (oldSingleData != null)
                {
                    singleData.DisplayIndex = oldSingleData.DisplayIndex;
                }
                else if (axisSystem.SingleDataList.Any(sd => sd.Visible))
                {
                    singleData.DisplayIndex = axisSystem.SingleDataList.Select(sd => sd.DisplayIndex).Max() + 1;
                }
                else
                {
                    singleData.DisplayIndex = 0;
                }
            }
            else
            {
                // -1 marks an element that is neither visible nor holding data.
                singleData.DisplayIndex = -1;
            }
            // The value axis is resolved for this axis system and mode under m_yAxisId, then added
            // only if it is not already there, so repeated calls for the same axis system add it
            // once.
            plotSingleDataDimension.ValueAxis = GetValueAxis(axisSystem, yAxisMode, plotSingleDataDimension, subAreaComponentType, m_yAxisId, AxisType.ValueAxis);

            axisSystem.AddAxisIfNotExist(m_yAxisId, plotSingleDataDimension.ValueAxis);
            return singleData;
        }

        private void RegisterSeriesEvents(IDataSeries series)
        {
            series.VisibleRankChanged += OnSeriesVisibleRankChanged;
        }

        private void UnregisterSeriesEvents(IDataSeries series)
        {
            series.VisibleRankChanged -= OnSeriesVisibleRankChanged;
        }
    }
}
