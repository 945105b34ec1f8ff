using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// Implementation of the plot model synchronisation for a <see cref="TrendPlotModel"/>.
	/// </summary>
	internal class TrendPlotModelSeriesSynchronizationManager : SeparatedCartesian2DPlotAxisSystemManager
	{
		#region Fields

		private readonly TrendPlotModel m_trendPlotModel;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TrendPlotModelSeriesSynchronizationManager"/> class.
		/// </summary>
		/// <param name="trendPlotModel">The trend plot model.</param>
		/// <exception cref="ArgumentNullException">Raised when <paramref name="trendPlotModel"/> is <c>null</c>.</exception>
		public TrendPlotModelSeriesSynchronizationManager(TrendPlotModel trendPlotModel)
			: base(trendPlotModel)
		{
			if (trendPlotModel == null)
			{
				throw new ArgumentNullException(nameof(trendPlotModel));
			}

			m_trendPlotModel = trendPlotModel;
		}

		#endregion

		#region ISeriesSynchronizationManager Members

		/// <summary>
		/// Handles the added series.
		/// </summary>
		/// <param name="seriesList">The series list.</param>
		public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
		{
			var curveInfoList = new List<CurveInfo>();

			// Only one-index series get curves here; other series in the list are skipped by this
			// loop, though machine series are still handled below.
			foreach (var series in seriesList.OfType<ISeries1Index>())
			{
				var dimensionTypes = new List<SeriesDimensionType>();
				var componentTypes = new List<SubAreaComponentType>();

				// Each series type maps to parallel lists: the dimension at position i is drawn in
				// the sub area component at position i, so both lists must stay the same length
				// and order.
				if (series is IScalarSeries _)
				{
					dimensionTypes.AddRange(new[] { SeriesDimensionType.Amplitude });
					componentTypes.AddRange(new[] { SubAreaComponentType.TrendAmplitude });
				}
				else if (series is IPhasorSeries _)
				{
					dimensionTypes.AddRange(new[] { SeriesDimensionType.Amplitude, SeriesDimensionType.Phase, SeriesDimensionType.Frequency });
					componentTypes.AddRange(new[] { SubAreaComponentType.TrendAmplitude, SubAreaComponentType.TrendPhase, SubAreaComponentType.TrendFrequency });
				}
				else if (series is IVectorSeries _)
				{
					dimensionTypes.AddRange(new[] { SeriesDimensionType.Amplitude, SeriesDimensionType.Phase });
					componentTypes.AddRange(new[] { SubAreaComponentType.TrendAmplitude, SubAreaComponentType.TrendPhase });
				}
				else if (series is IFrequencyLineSeries _)
				{
					dimensionTypes.AddRange(new[] { SeriesDimensionType.Amplitude, SeriesDimensionType.Frequency });
					componentTypes.AddRange(new[] { SubAreaComponentType.TrendAmplitude, SubAreaComponentType.TrendFrequency });
				}
				else
				{
					// Any one-index series outside these four kinds stops the whole call before
					// any curve is added, because AddCurves runs only after the loop.
					throw new NotSupportedException();
				}

				curveInfoList.Add(new CurveInfo(series, dimensionTypes, componentTypes));
			}

			// Baseline is forced off when the model does not support it, whatever BaselineMode
			// holds.
			AddCurves(curveInfoList, m_trendPlotModel.SupportsBaseline ? m_trendPlotModel.BaselineMode : BaselineMode.Off, m_trendPlotModel.ApplySlowRollCompensation);

			// Machine-state curves only make sense against a time X axis; for any other X
			// dimension they are not added at all.
			if (Equals(m_trendPlotModel.XDimensionType, SeriesDimensionType.Time))
			{
				foreach (var machineSeries in seriesList.OfType<IMachinerySeries>())
				{
					AddMachineSeriesToAxisSystems(machineSeries);
				}

				// A newly added data series may belong to a machine whose series was added
				// earlier, so the matching machine series already in the plot model is attached to
				// the new series' axis systems too.
				foreach (var series1Index in seriesList.OfType<ISeries1Index>().Where(s => s.MachineUnit != null))
				{
					// Only the first machine series with an equal machine unit is used; the type
					// test is on the concrete MachineSeries, not the interface.
					var matchingMachineSeries = _cartesian2DPlotModel.Series.OfType<MachineSeries>().FirstOrDefault(s => series1Index.MachineUnit.Equals(s.MachineUnit));

					if (matchingMachineSeries != null)
					{
						AddMachineSeriesToAxisSystems(matchingMachineSeries);
					}
				}
			}
		}

		/// <summary>
		/// Releases all resources used by this instance.
		/// </summary>
		public override void Dispose()
		{
		}

		#endregion

		#region SeriesSynchronizationManagerBase Members

		/// <summary>
		/// Adds the curve to the axis system.
		/// </summary>
		/// <param name="axisSystem">The <see cref="Cartesian2DAxisSystem"/> the curve must be added to.</param>
		/// <param name="ySeriesDimensionType">Type of the <see cref="ISeries"/> Y dimension.</param>
		/// <param name="yAxisMode">The mode how to determine the <see cref="Axis"/> for the Y dimension.</param>
		/// <param name="subAreaComponentType">Type of the sub area component.</param>
		/// <param name="series">The <see cref="ISeries"/>.</param>
		/// <param name="baselineMode">The strategy about where the baseline is.</param>
		/// <param name="applySlowRollCompensation">Specifies wether to remove the slow roll effect on the values or not.</param>
		/// <param name="curveSeries1IndexAdapter">The curve series X index adapter.</param>
		protected override void AddCurveToAxisSystem(Cartesian2DAxisSystem axisSystem,
			SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode,
			SubAreaComponentType subAreaComponentType, ISeries series,
			BaselineMode baselineMode, bool applySlowRollCompensation,
			CurveSeries1IndexAdapter curveSeries1IndexAdapter = null)
		{
			// Machine series and other non-data series reach this override but get no curve; only
			// data series are forwarded to the base implementation.
			if (series is IDataSeries)
			{
				base.AddCurveToAxisSystem(axisSystem, ySeriesDimensionType,
					yAxisMode, subAreaComponentType, series, baselineMode,
					applySlowRollCompensation, curveSeries1IndexAdapter);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// The machine curve is added to the axis systems of all three Y axis modes so it stays
		/// visible when the user switches mode.
		/// </summary>
		private void AddMachineSeriesToAxisSystems(IMachinerySeries machineSeries)
		{
			AddMachineSeriesToAxisSystems(machineSeries, YAxisMode.Single);
			AddMachineSeriesToAxisSystems(machineSeries, YAxisMode.GroupedByPhysicalQuantity);
			AddMachineSeriesToAxisSystems(machineSeries, YAxisMode.OnePerCurve);
		}

		private void AddMachineSeriesToAxisSystems(IMachinerySeries machineSeries, YAxisMode yAxisMode)
		{
			// Data series without a machine unit are never linked to a machine series.
			foreach (var series in m_trendPlotModel.Series.OfType<IDataSeries>()
				.Where(s => s.MachineUnit != null && s.MachineUnit.Equals(machineSeries.MachineUnit)))
			{
				AddMachineSeriesToDataSeriesAxisSystems(machineSeries, series, yAxisMode);
			}
		}

		private void AddMachineSeriesToDataSeriesAxisSystems(IMachinerySeries machineSeries, IDataSeries dataSeries, YAxisMode yAxisMode)
		{
			var axisSystem = GetAxisSystem(dataSeries.Id, yAxisMode,
				_cartesian2DPlotModel.SeparatedAxisSystemElements[yAxisMode]);

			// Every data series is expected to own an axis system in each Y axis mode; a missing
			// one is treated as an inconsistent model.
			if (axisSystem == null)
			{
				throw new InvalidOperationException(Properties.Resources.CouldNotFindCorrespondingAxisSystem);
			}

			// An axis system holds at most one machine data entry; SingleOrDefault throws if there
			// are more.
			var machineData = axisSystem.MachineDataList.SingleOrDefault();

			if (machineData != null)
			{
				// Adding the same machine series again is a no-op, but a second, different machine
				// series on one axis system is rejected.
				if (!Equals(machineData.MachineSeries, machineSeries))
				{
					throw new InvalidOperationException(Properties.Resources.CannotHandleLinkedMachineSeries);
				}
			}
			else
			{
				AddMachineSeries(machineSeries, axisSystem);
			}
		}

		private void AddMachineSeries(IMachinerySeries machineSeries, Cartesian2DAxisSystem axisSystem)
		{
			// When the plot model defines no chart position for the machine dimension, nothing is
			// added and no error is raised.
			if (_cartesian2DPlotModel.TryGetChartPositionIndex(SeriesDimensionType.Machine, out int chartPosition))
			{
				var machineDataDimension = new MachineDataDimension();

				// curve series 1 Index adapter for the machine series is NULL, by default it is treated as an index
				// curve
				var machineData = new MachineData(machineSeries, axisSystem, machineDataDimension, BaselineMode.Off, false, axisSystem.Active);

				//Create machine value axis
				machineDataDimension.ValueAxis = AxisSystemManagerBase.GetValueAxis(axisSystem, YAxisMode.Single, machineDataDimension,
					SubAreaComponentType.TrendMachine, AxisId.CartesianY, AxisType.ValueAxis);

				machineData.ChartPositionIndex = chartPosition;

				// The value axis is added before the machine data so the data finds its Y axis
				// already in the axis system.
				axisSystem.AddAxisIfNotExist(AxisId.CartesianY, machineDataDimension.ValueAxis);
				axisSystem.AddMachineData(machineData);
			}
		}

		#endregion
	}
}
