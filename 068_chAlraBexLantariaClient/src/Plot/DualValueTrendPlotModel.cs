/*
 * Builds trend-plot curves for newly added series on Cartesian axis systems. HandleSeriesAdded
 * picks which dimensions to plot from each single-index series' type and passes the trend model's
 * baseline and slow-roll settings to the base AddCurve. On a time x axis it also places machinery
 * series in each of three Y-axis modes. GetAxisSystem keeps one Cartesian2DAxisSystem per Y-axis
 * mode and creates it, with its x axis, on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	internal class DualValueTrendPlotModel : OverlaidCartesian2DPlotAxisSystemManager
	{
		private readonly TrendPlotModel m_trendPlotModel;

		public DualValueTrendPlotModel(TrendPlotModel trendPlotModel)
			: base(trendPlotModel)
		{
			m_trendPlotModel = trendPlotModel;
		}

		public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
		{
			if (!seriesList.Any())
			{
				return;
			}

			// Baseline support is checked first, so a model that reports a mode but lacks support
			// still gets Off for every curve.
			var baselineMode = m_trendPlotModel.SupportsBaseline
								   ? m_trendPlotModel.BaselineMode
								   : BaselineMode.Off;

			// Series that are not ISeries1Index are skipped. The checks below run in order, so a
			// series matching several interfaces takes only the first branch. A phasor series
			// yields three curves (amplitude, phase, frequency) and a vector series two.
			foreach (var series1Index in seriesList.OfType<ISeries1Index>())
			{
				if (series1Index is IScalarSeries)
				{
					AddCurve(
						series1Index, SeriesDimensionType.Amplitude, SubAreaComponentType.TrendAmplitude, baselineMode,
						m_trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
				}
				else if (series1Index is IPhasorSeries)
				{
					AddCurve(
						series1Index, SeriesDimensionType.Amplitude, SubAreaComponentType.TrendAmplitude, baselineMode,
						m_trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
					AddCurve(
						series1Index, SeriesDimensionType.Phase, SubAreaComponentType.TrendPhase, baselineMode,
						m_trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
					AddCurve(
						series1Index, SeriesDimensionType.Frequency, SubAreaComponentType.TrendFrequency, baselineMode,
						m_trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
				}
				else if (series1Index is IVectorSeries)
				{
					AddCurve(
						series1Index, SeriesDimensionType.Amplitude, SubAreaComponentType.TrendAmplitude, baselineMode,
						m_trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
					AddCurve(
						series1Index, SeriesDimensionType.Phase, SubAreaComponentType.TrendPhase, baselineMode,
						m_trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
				}
				else if (series1Index is IFrequencyLineSeries)
				{
					AddCurve(
						series1Index, SeriesDimensionType.Amplitude, SubAreaComponentType.TrendAmplitude, baselineMode,
						m_trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
					AddCurve(
						series1Index, SeriesDimensionType.Frequency, SubAreaComponentType.TrendFrequency, baselineMode,
						m_trendPlotModel.ApplySlowRollCompensation, AxisType.ValueAxis);
				}
				else
				{
					// An unknown single-index series type ends the whole call, and curves already
					// added for earlier series stay in place.
					throw new NotSupportedException();
				}
			}

			// Machinery series are placed only when the x axis is time and are ignored otherwise.
			if (Equals(m_trendPlotModel.XDimensionType, SeriesDimensionType.Time))
			{
				foreach (var machineSeries in seriesList.OfType<IMachinerySeries>())
				{
					AddMachineSeries(machineSeries);
				}
			}
		}

		public override void Dispose()
		{
		}

		protected override void CheckAxisSystemGrouping(YAxisMode yAxisMode)
		{
			// Never checked
		}

		protected override Cartesian2DAxisSystem GetAxisSystem(
			SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode,
			SubAreaComponentType subAreaComponentType)
		{
			// SingleOrDefault throws if a mode ever holds more than one Cartesian2DAxisSystem, so
			// each mode shares one system for all curves, whatever dimension is requested.
			var cartesian2DAxisSystem =
				_cartesian2DPlotModel.OverlaidAxisSystemElements[yAxisMode]
					.OfType<Cartesian2DAxisSystem>()
					.SingleOrDefault();

			if (cartesian2DAxisSystem == null)
			{
				cartesian2DAxisSystem = new Cartesian2DAxisSystem(
					_cartesian2DPlotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.Main);

				// Add the x axis only for the trend
				var xAxis = GetXAxis(
					yAxisMode, _cartesian2DPlotModel.XDimensionType, subAreaComponentType);

				cartesian2DAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);

				_cartesian2DPlotModel.AddOverlaidAxisSystemElements(new[] { cartesian2DAxisSystem }, yAxisMode);
			}

			return cartesian2DAxisSystem;
		}

		private void AddMachineSeries(IMachinerySeries machineSeries, YAxisMode yAxisMode)
		{
			// The axis system is fetched, and created if missing, before the chart position check,
			// so a mode gets its axis system even when no position exists and nothing else is
			// added.
			var cartesian2DAxisSystem = GetAxisSystem(SeriesDimensionType.Machine, yAxisMode, SubAreaComponentType.TrendMachine);

			int chartIndex;
			if (!_cartesian2DPlotModel.TryGetChartPositionIndex(SeriesDimensionType.Machine, out chartIndex))
			{
				return;
			}

			// The dimension is handed to MachineData before its ValueAxis is set. The axis is
			// filled in on this same instance afterwards and registered under CartesianY before
			// the data is attached.
			var machineDataDimension = new MachineDataDimension();
			var machineData = new MachineData(
				machineSeries, cartesian2DAxisSystem, machineDataDimension, BaselineMode.Off, false,
				cartesian2DAxisSystem.Active);

			machineDataDimension.ValueAxis = AxisSystemManagerBase.GetValueAxis(
				cartesian2DAxisSystem, YAxisMode.Single, machineDataDimension,
				SubAreaComponentType.TrendMachine, AxisId.CartesianY, AxisType.ValueAxis);

			machineData.ChartPositionIndex = chartIndex;

			cartesian2DAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, machineDataDimension.ValueAxis);

			cartesian2DAxisSystem.AddMachineData(machineData);
		}

		private void AddMachineSeries(IMachinerySeries machineSeries)
		{
			AddMachineSeries(machineSeries, YAxisMode.Single);
			AddMachineSeries(machineSeries, YAxisMode.GroupedByPhysicalQuantity);
			AddMachineSeries(machineSeries, YAxisMode.OnePerCurve);
		}
	}
}
