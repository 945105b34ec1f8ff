using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// Implementation of the plot model synchronisation for a <see cref="WaveformPlotModel"/>.
	/// </summary>
	internal class WaveformPlotModelSynchronizationManager : OverlaidCartesian2DPlotAxisSystemManager
	{
		#region Fields

		private readonly WaveformPlotModel _waveformPlotModel;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformPlotModelSynchronizationManager"/> class.
		/// </summary>
		/// <param name="waveformPlotModel">The waveform plot model.</param>
		/// <exception cref="ArgumentNullException">Raised when <paramref name="waveformPlotModel"/> is <c>null</c>.</exception>
		public WaveformPlotModelSynchronizationManager(WaveformPlotModel waveformPlotModel)
			: base(waveformPlotModel)
		{
			if (waveformPlotModel == null)
			{
				throw new ArgumentNullException(nameof(waveformPlotModel));
			}

			_waveformPlotModel = waveformPlotModel;
		}

		#endregion

		#region ISeriesSynchronizationManager Members

		/// <summary>
		/// Releases all resources used by this instance.
		/// </summary>
		public override void Dispose()
		{
		}

		/// <summary>
		/// Handles the added series.
		/// </summary>
		/// <param name="seriesList">The series list.</param>
		public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
		{
			// Only waveform series are handled; other series in the list are ignored.
			foreach (var series in seriesList.OfType<IWaveformSeries>())
			{
				CurveSeries1IndexAdapter curveSeries1IndexAdapter;
				// Rotor series get the step adapter and take precedence over the closed check, so
				// a series that is both is drawn as steps.
				if (series is IStepSeries rotorSeries)
				{
					curveSeries1IndexAdapter = new WaveformStepCurveSeriesAdapter(series, rotorSeries,
						_waveformPlotModel.XDimensionType);
				}
				else if (series is IClosedSeries)
				{
					curveSeries1IndexAdapter = new ClosedCurveSeriesAdapter(series as IClosedSeries, _waveformPlotModel.XDimensionType);
				}
				else
				{
					curveSeries1IndexAdapter = new WaveformCurveSeriesAdapter(series,
						_waveformPlotModel.XDimensionType);
				}

				// Slow roll compensation is never applied to waveform curves.
				AddCurve(series, SeriesDimensionType.Amplitude, SubAreaComponentType.Main,
					_waveformPlotModel.SupportsBaseline ? _waveformPlotModel.BaselineMode : BaselineMode.Off,
					false, AxisType.ValueAxis, curveSeries1IndexAdapter);
			}

			//Y axis mode has to be synchronized again to check for the common x axis created above and not to create new common x axis system
			//This is mandatory only for the curves created above, which are GroupingCapable and don't use ScopeAxis
			CheckAxisSystemGrouping(YAxisMode.Single);
			// Grouping is rechecked for every Y axis mode, not only the active one, so all modes
			// see the shared X axis just created.
			CheckAxisSystemGrouping(YAxisMode.GroupedByPhysicalQuantity);
			CheckAxisSystemGrouping(YAxisMode.OnePerCurve);
		}

		#endregion

		/// <summary>
		/// Gets the X <see cref="Axis"/>.
		/// </summary>
		/// <param name="yAxisMode">The mode how to determine the <see cref="Axis"/> for the Y dimension.</param>
		/// <param name="xSeriesDimensionType">The X series dimension type.</param>
		/// <param name="subAreaComponentType">Type of the sub area component.</param>
		/// <returns>Th X <see cref="Axis"/>.</returns>
		[NotNull]
		protected override Axis GetXAxis(YAxisMode yAxisMode, SeriesDimensionType xSeriesDimensionType,
			SubAreaComponentType subAreaComponentType)
		{
			// The X axis type follows the model's base dimension, not the xSeriesDimensionType
			// argument, so that argument has no effect here.
			var axisType = _waveformPlotModel.BaseDimensionType == SeriesDimensionType.Time ? AxisType.TimeAxis : AxisType.ValueAxis;

			return _cartesian2DPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, axisType);
		}
	}
}
