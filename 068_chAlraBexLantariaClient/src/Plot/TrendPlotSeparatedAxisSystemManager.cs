/*
 * Builds the trend plot's axis systems so that each Y-axis mode holds one shared Cartesian axis
 * system. HandleSeriesAdded adds one curve per value dimension of each single-index series. When
 * the X dimension is time, it also adds each incoming machinery series to the shared axis system
 * of all three Y-axis modes. GetAxisSystem is overridden to return that single axis system,
 * creating it with its X axis on first use. The grouping check is overridden to do nothing.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class TrendPlotSeparatedAxisSystemManager : OverlaidCartesian2DPlotAxisSystemManager
    {
        /// <summary>
        /// Typed reference to the model, read for the baseline, slow-roll and X dimension settings.
        /// </summary>
        private readonly TrendPlotModel _trendPlotModel;

        public TrendPlotSeparatedAxisSystemManager(TrendPlotModel trendPlotModel) : base(trendPlotModel)
        {
            _trendPlotModel = trendPlotModel;
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // An empty batch returns at once, before the baseline mode is read or any axis system
            // is looked up.
            if (!seriesList.Any())
            {
                return; // To manage "Reset" events
            }

            // Baseline mode is computed once for the batch, and is Off when the model does not
            // support baselines.
            var baselineMode = _trendPlotModel.SupportsBaseline ? _trendPlotModel.BaselineMode : BaselineMode.Off;
            foreach (var series1Index in seriesList.OfType<ISeries1Index>())
            {
                // Each value dimension becomes its own AddCurve call, e.g. a phasor series adds
                // three curves (amplitude, phase, frequency) and a vector series two.
                switch (series1Index)
                {
                    case IScalarSeries _:
                        AddCurve(series1Index, SeriesDimensionType.Amplitude, SubAreaComponentType.TrendAmplitude, baselineMode, _trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
                        break;

                    case IPhasorSeries _:
                        AddCurve(series1Index, SeriesDimensionType.Amplitude, SubAreaComponentType.TrendAmplitude, baselineMode, _trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
                        AddCurve(series1Index, SeriesDimensionType.Phase, SubAreaComponentType.TrendPhase, baselineMode, _trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
                        AddCurve(series1Index, SeriesDimensionType.Frequency, SubAreaComponentType.TrendFrequency, baselineMode, _trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
                        break;

                    case IVectorSeries _:
                        AddCurve(series1Index, SeriesDimensionType.Amplitude, SubAreaComponentType.TrendAmplitude, baselineMode, _trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
                        AddCurve(series1Index, SeriesDimensionType.Phase, SubAreaComponentType.TrendPhase, baselineMode, _trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
                        break;

                    case IFrequencyLineSeries _:
                        AddCurve(series1Index, SeriesDimensionType.Amplitude, SubAreaComponentType.TrendAmplitude, baselineMode, _trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
                        AddCurve(series1Index, SeriesDimensionType.Frequency, SubAreaComponentType.TrendFrequency, baselineMode, _trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
                        break;

                    // State series are the only kind drawn against a state axis rather than a
                    // value axis.
                    case StateSeries _:
                        AddCurve(series1Index, SeriesDimensionType.Amplitude, SubAreaComponentType.TrendAmplitude, baselineMode, _trendPlotModel.ApplySlowRollCompensation, AxisType.StateAxis);
                        break;

                    // An unknown type throws mid-loop, so curves already added for earlier series
                    // in the batch stay added.
                    default:
                        // All possible series type should be handled.
                        throw new NotSupportedException();
                }
            }

            // Machinery series are only added for a time X dimension, and are not matched to any
            // data series or machine train here.
            if (_trendPlotModel.XDimensionType == SeriesDimensionType.Time)
            {
                foreach (var machineryCurve in seriesList.OfType<IMachinerySeries>())
                {
                    AddMachineSeries(machineryCurve);
                }
            }
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Empty override: no grouping check runs for any Y-axis mode.
        /// </summary>
        protected override void CheckAxisSystemGrouping(YAxisMode yAxisMode)
        {
        }

        /// <summary>
        /// The dimension argument is ignored, so every dimension in a given Y-axis mode resolves to
        /// the same axis system. SingleOrDefault throws if more than one Cartesian2DAxisSystem is
        /// already in that mode's overlaid elements.
        /// </summary>
        protected override Cartesian2DAxisSystem GetAxisSystem(SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType)
        {
            var axisSystem = _cartesian2DPlotModel.OverlaidAxisSystemElements[yAxisMode].OfType<Cartesian2DAxisSystem>().SingleOrDefault();
            if (axisSystem == null)
            {
                // A new axis system is always created as Amplitude/Main whatever dimension and
                // sub-area were requested; the sub-area only feeds the X-axis lookup.
                axisSystem = new Cartesian2DAxisSystem(_cartesian2DPlotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.Main);
                var xAxis = GetXAxis(yAxisMode, _cartesian2DPlotModel.XDimensionType, subAreaComponentType);
                axisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
                // Registering it under this mode lets the next lookup for the mode find it instead
                // of creating another one.
                _cartesian2DPlotModel.AddOverlaidAxisSystemElements(new IAxisSystemElement[] { axisSystem }, yAxisMode);
            }

            return axisSystem;
        }

        private void AddMachineSeries(IMachinerySeries machinerySeries, YAxisMode yAxisMode)
        {
            // The axis system is fetched, and created if absent, before the chart position check,
            // so it exists even when no machine data is added.
            var axisSystem = GetAxisSystem(SeriesDimensionType.Machine, yAxisMode, SubAreaComponentType.TrendMachine);
            if (_cartesian2DPlotModel.TryGetChartPositionIndex(SeriesDimensionType.Machine, out var chartPositionIndex))
            {
                var valueDimension = new MachineDataDimension();
                // Machine data gets no baseline, no slow-roll compensation and the axis system's
                // current Active state; its value axis is always taken in Single mode.
                var machineData = new MachineData(machinerySeries, axisSystem, valueDimension, BaselineMode.Off, false, axisSystem.Active);

                valueDimension.ValueAxis = GetValueAxis(axisSystem, YAxisMode.Single, valueDimension, SubAreaComponentType.TrendMachine, AxisId.CartesianY, AxisType.ValueAxis);
                machineData.ChartPositionIndex = chartPositionIndex;

                axisSystem.AddAxisIfNotExist(AxisId.CartesianY, valueDimension.ValueAxis);

                axisSystem.AddMachineData(machineData);
            }
        }

        /// <summary>
        /// Adds the machinery series once per Y-axis mode, each time to that mode's shared axis
        /// system.
        /// </summary>
        private void AddMachineSeries(IMachinerySeries machinerySeries)
        {
            AddMachineSeries(machinerySeries, YAxisMode.Single);
            AddMachineSeries(machinerySeries, YAxisMode.GroupedByPhysicalQuantity);
            AddMachineSeries(machinerySeries, YAxisMode.OnePerCurve);
        }
    }
}
