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
	internal class WaveformGraphPlotModelSynchronizationManager : SeparatedCartesian2DPlotAxisSystemManager
	{
		#region Fields

		private readonly WaveformPlotModel m_waveformPlotModel;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformGraphPlotModelSynchronizationManager"/> class.
		/// </summary>
		/// <param name="waveformPlotModel">The waveform plot model.</param>
		/// <exception cref="ArgumentNullException">Raised when <paramref name="waveformPlotModel"/> is <c>null</c>.</exception>
		public WaveformGraphPlotModelSynchronizationManager(WaveformPlotModel waveformPlotModel)
			: base(waveformPlotModel)
		{
			if (waveformPlotModel == null)
			{
				throw new ArgumentNullException(nameof(waveformPlotModel));
			}

			m_waveformPlotModel = waveformPlotModel;
		}

		#endregion

		#region ISeriesSynchronizationManager Members

		/// <summary>
		/// Handles the added series.
		/// </summary>
		/// <param name="seriesList">The series list.</param>
		public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
		{
			// The dimension and component arrays are shared by every CurveInfo built below; both
			// hold a single entry.
			var dimensionTypes = new[] { SeriesDimensionType.Amplitude };
			// The single component entry is left at the enum default value.
			var componentTypes = new SubAreaComponentType[1];
			var curveInfoList = new List<CurveInfo>();

			// Cast, unlike OfType, throws InvalidCastException if any series in the list is not a
			// waveform series.
			foreach (var series in seriesList.Cast<IWaveformSeries>())
			{
				CurveSeries1IndexAdapter curveSeries1IndexAdapter;
				// Step series take precedence over closed series when a series is both.
				if (series is IStepSeries stepSeries)
				{
					curveSeries1IndexAdapter = new WaveformStepCurveSeriesAdapter(series, stepSeries,
						m_waveformPlotModel.XDimensionType);
				}
				else if (series is IClosedSeries)
				{
					curveSeries1IndexAdapter = new ClosedCurveSeriesAdapter((IClosedSeries)series, m_waveformPlotModel.XDimensionType);
				}
				else
				{
					curveSeries1IndexAdapter = new WaveformCurveSeriesAdapter(series, m_waveformPlotModel.XDimensionType);
				}

				curveInfoList.Add(new CurveInfo(series, dimensionTypes, componentTypes, curveSeries1IndexAdapter));
			}

			// Baseline falls back to off when unsupported; slow roll compensation is always off
			// for waveform graphs.
			AddCurves(curveInfoList, m_waveformPlotModel.SupportsBaseline ? m_waveformPlotModel.BaselineMode : BaselineMode.Off, false);
		}

		/// <summary>
		/// Releases all resources used by this instance.
		/// </summary>
		public override void Dispose()
		{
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
			// Here the X axis type is chosen from the requested X dimension: time gives a time
			// axis, anything else a value axis.
			var axisType = Equals(xSeriesDimensionType, SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;

			return _cartesian2DPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, axisType);
		}
	}
}
