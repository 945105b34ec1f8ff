/*
 * Builds the axis systems of a trend plot as series are added. HandleSeriesAdded maps each
 * single-index series to the value dimensions and trend sub-areas it needs and passes the whole
 * batch to the base AddCurves. The override of AddCurveToAxisSystem passes only data series on to
 * the base. When the X dimension is time, machinery series are then attached in each of the three
 * Y-axis modes. They go to the axis systems of the data series that share their machine train,
 * with at most one machinery series per axis system.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class TrendPlotOverlaidAxisSystemManager : SeparatedCartesian2DPlotAxisSystemManager
    {
        /// <summary>
        /// Typed reference to the model, read for the baseline, slow-roll, X dimension and series
        /// settings; the base receives the same object.
        /// </summary>
        private readonly TrendPlotModel m_trendPlotModel;

        public TrendPlotOverlaidAxisSystemManager(TrendPlotModel trendPlotModel) : base(trendPlotModel)
        {
            // A null model throws ArgumentNullException, with the parameter name taken from the
            // string table.
            this.m_trendPlotModel = trendPlotModel ?? throw new ArgumentNullException(global::StringTable.Get(47651));
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Only ISeries1Index entries get a CurveInfo; anything else in the batch is passed
            // over by OfType.
            var curveInfos = new List<CurveInfo>();
            foreach (var curveSeries in seriesList.OfType<ISeries1Index>())
            {
                var seriesDimensionCollection = new List<SeriesDimensionType>();
                var subAreaComponentTypeList = new List<SubAreaComponentType>();

                // Dimensions and sub-areas are filled in the same order, e.g. a phasor series
                // gives [Amplitude, Phase, Frequency] and [TrendAmplitude, TrendPhase,
                // TrendFrequency].
                switch (curveSeries)
                {
                    case IScalarSeries _:
                        seriesDimensionCollection.AddRange(new[] { SeriesDimensionType.Amplitude });
                        subAreaComponentTypeList.AddRange(new[] { SubAreaComponentType.TrendAmplitude });
                        break;
                    case IPhasorSeries _:
                        seriesDimensionCollection.AddRange(new[] { SeriesDimensionType.Amplitude, SeriesDimensionType.Phase, SeriesDimensionType.Frequency });
                        subAreaComponentTypeList.AddRange(new[] { SubAreaComponentType.TrendAmplitude, SubAreaComponentType.TrendPhase, SubAreaComponentType.TrendFrequency });
                        break;
                    case IVectorSeries _:
                        seriesDimensionCollection.AddRange(new[] { SeriesDimensionType.Amplitude, SeriesDimensionType.Phase });
                        subAreaComponentTypeList.AddRange(new[] { SubAreaComponentType.TrendAmplitude, SubAreaComponentType.TrendPhase });
                        break;
                    case IFrequencyLineSeries _:
                        seriesDimensionCollection.AddRange(new[] { SeriesDimensionType.Amplitude, SeriesDimensionType.Frequency });
                        subAreaComponentTypeList.AddRange(new[] { SubAreaComponentType.TrendAmplitude, SubAreaComponentType.TrendFrequency });
                        break;
                    case StateSeries _:
                        seriesDimensionCollection.AddRange(new[] { SeriesDimensionType.Amplitude });
                        subAreaComponentTypeList.AddRange(new[] { SubAreaComponentType.TrendAmplitude });
                        break;
                    // Any other single-index type stops the whole batch with NotSupportedException
                    // before AddCurves runs, so none of the batch's curves are added.
                    default:
                        throw new NotSupportedException();
                }

                curveInfos.Add(new CurveInfo(curveSeries, seriesDimensionCollection, subAreaComponentTypeList));
            }

            // The batch goes to AddCurves in one call, with baseline mode forced to Off when the
            // model does not support baselines. This runs before the machine step below, which
            // throws if a data series has no axis system in a Y-axis mode.
            AddCurves(curveInfos, m_trendPlotModel.SupportsBaseline ? m_trendPlotModel.BaselineMode : BaselineMode.Off, m_trendPlotModel.ApplySlowRollCompensation);

            // Machine curves are only attached for a time X dimension; for any other X dimension,
            // machinery series in the batch get no axis system here.
            if (m_trendPlotModel.XDimensionType == SeriesDimensionType.Time)
            {
                // Machinery series arriving in this batch are attached to the data series already
                // in the model that belong to their train.
                foreach (var machineryCurve in seriesList.OfType<IMachinerySeries>())
                {
                    AddMachineSeriesToAxisSystems(machineryCurve);
                }

                // Covers the reverse order: a new data series picks up its train's machinery
                // series if that series is already in the plot. Re-attaching is harmless because
                // the same machinery series on an axis system is a no-op further down.
                foreach (var curveSeries in seriesList.OfType<ISeries1Index>().Where(s => s.MachineTrain != null))
                {
                    // Only the first MachinerySeries whose StateGroupOwner equals the curve's
                    // MachineTrain is used; if none is found, nothing is attached.
                    var trainMachine = _cartesian2DPlotModel.Series.OfType<MachinerySeries>().FirstOrDefault(s => curveSeries.MachineTrain.Equals(s.StateGroupOwner));

                    if (trainMachine != null)
                    {
                        AddMachineSeriesToAxisSystems(trainMachine);
                    }
                }
            }
        }

        public override void Dispose()
        {
        }

        protected override void AddCurveToAxisSystem(Cartesian2DAxisSystem axisSystem, SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType,
                                                     ISeries series, BaselineMode baselineMode, bool applySlowRollCompensation, CurveSeries1IndexAdapter curveSeries1IndexAdapter = null)
        {
            // Any series that is not an IDataSeries falls through the switch and gets no curve,
            // without an error.
            switch (series)
            {
                case IDataSeries _: // Add only if the series is a IDataSeries, it should not be a machine train curve
                    base.AddCurveToAxisSystem(axisSystem, ySeriesDimensionType, yAxisMode, subAreaComponentType, series, baselineMode, applySlowRollCompensation,
                                              curveSeries1IndexAdapter);
                    break;
            }
        }

        /// <summary>
        /// Attaches the machinery series in all three Y-axis modes, so each mode's axis systems
        /// carry it.
        /// </summary>
        private void AddMachineSeriesToAxisSystems(IMachinerySeries machinerySeries)
        {
            AddMachineSeriesToAxisSystems(machinerySeries, YAxisMode.Single);
            AddMachineSeriesToAxisSystems(machinerySeries, YAxisMode.GroupedByPhysicalQuantity);
            AddMachineSeriesToAxisSystems(machinerySeries, YAxisMode.OnePerCurve);
        }

        private void AddMachineSeriesToAxisSystems(IMachinerySeries machinerySeries, YAxisMode yAxisMode)
        {
            // Matches MachineTrain against the machinery series' StateGroupOwner over all data
            // series in the model, not only the ones just added; series without a train are
            // skipped.
            foreach (var dataSeries in m_trendPlotModel.Series.OfType<IDataSeries>().Where(s => s.MachineTrain != null && s.MachineTrain.Equals(machinerySeries.StateGroupOwner)))
            {
                AddMachineSeriesToDataSeriesAxisSystems(machinerySeries, dataSeries, yAxisMode);
            }
        }

        private void AddMachineSeriesToDataSeriesAxisSystems(IMachinerySeries machinerySeries, IDataSeries dataSeries, YAxisMode yAxisMode)
        {
            // Looks up this data series' axis system for the mode among the separated axis system
            // elements; a missing one is an error, not created here.
            var axisSystem = GetAxisSystem(dataSeries.Id, yAxisMode, _cartesian2DPlotModel.SeparatedAxisSystemElements[yAxisMode]);
            if (axisSystem == null)
            {
                throw new InvalidOperationException(global::StringTable.Get(47727));
            }

            // SingleOrDefault also throws if more than one machine data entry is already present.
            var existingMachineData = axisSystem.MachineDataList.SingleOrDefault(); // At the moment we allow one machine curve per axisSystem
            if (existingMachineData != null)
            {
                // The same machinery series again changes nothing; a different one in the same
                // axis system throws InvalidOperationException.
                if (!existingMachineData.MachinerySeries.Equals(machinerySeries))
                {
                    throw new InvalidOperationException(global::StringTable.Get(48256));
                }
            }
            else
            {
                AddMachineSeries(machinerySeries, axisSystem);
            }
        }

        private void AddMachineSeries(IMachinerySeries machinerySeries, Cartesian2DAxisSystem axisSystem)
        {
            // Without a chart position index for the Machine dimension, nothing is added and no
            // error is raised.
            if (_cartesian2DPlotModel.TryGetChartPositionIndex(SeriesDimensionType.Machine, out var chartPositionIndex))
            {
                // In the overlaid mode, there are no group
                var valueDimension = new MachineDataDimension();
                // Machine data never uses a baseline or slow-roll compensation, and takes the axis
                // system's current Active state.
                var machineData = new MachineData(machinerySeries, axisSystem, valueDimension, BaselineMode.Off, false, axisSystem.Active);

                // The value axis is requested in Single mode whatever mode the axis system belongs
                // to, and is assigned before the axis is registered and the data is added.
                valueDimension.ValueAxis = GetValueAxis(axisSystem, YAxisMode.Single, valueDimension, SubAreaComponentType.TrendMachine, AxisId.CartesianY, AxisType.ValueAxis);
                machineData.ChartPositionIndex = chartPositionIndex;

                // Add associated axis
                axisSystem.AddAxisIfNotExist(AxisId.CartesianY, valueDimension.ValueAxis);

                axisSystem.AddMachineData(machineData);
            }
        }
    }
}
