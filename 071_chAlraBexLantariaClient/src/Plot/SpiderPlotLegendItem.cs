/*
 * Builds the legend row for one spider plot series, whose "Value" column joins the amplitude text
 * with the phase, frequency, pole number and angle where the series has them and the model allows
 * them. The constructor subscribes to the global time range and to four plot model setting
 * changes, and each of these events leads to NotifyAllPropertiesChanged. That method recomputes
 * the cached value text through GetValue, which also stores the point index and severity level
 * that GetCurrentSpeedIndex and MainSeverityLevel later return. The data setting mode picks the
 * point: SpecificValue uses the last point, and LastValue looks up the point at the end of the
 * global time range. Dispose removes the same subscriptions.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.XtraGrid.Columns;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// This class represents a data legend item for the spider plot
	/// that shows data and their values
	/// </summary>
	public class SpiderPlotLegendItem : StandardPlotLegendItem
	{
		/// <summary>
		/// Key that both GetValueForColumn and MainSeverityLevelColumn use to find the grid column
		/// showing the combined value text.
		/// </summary>
		public const string LEGENDITEMCOLUMNNAME_VALUE = "Value";
		/// <summary>
		/// Placed between the texts of the dimensions, giving text shaped like "amplitude | phase |
		/// frequency".
		/// </summary>
		private const string DIMENSION_SEPARATOR = " | ";
		/// <summary>
		/// A pole value of 3 is formatted as "P3".
		/// </summary>
		private const string POLE_NUMBER_FORMAT = "P{0}";

		private readonly ISeries1Index m_series;
		private readonly SpiderPlotModel m_plotModel;

		/// <summary>
		/// Written only by GetValue, at the same time as m_value, so it matches the point of the
		/// last computed text.
		/// </summary>
		private SeverityLevel m_mainSeverityLevel;

		/// <summary>
		/// Cached text for the value column, refreshed only in NotifyAllPropertiesChanged while
		/// UpdateEnabled is set.
		/// </summary>
		private string m_value;
		/// <summary>
		/// Point index chosen by the last GetValue; rotation speed reads it, so speed and value
		/// text refer to the same point.
		/// </summary>
		private double m_currentIndex;

		/// <summary>
		/// Gets the severity level of the main value
		/// </summary>
		public override SeverityLevel MainSeverityLevel
		{
			get { return m_mainSeverityLevel; }
		}

		/// <summary>
		/// Gets the severity level column
		/// </summary>
		public override GridColumn MainSeverityLevelColumn
		{
			get { return PlotLegend.GetColumn(LEGENDITEMCOLUMNNAME_VALUE); }
		}

		/// <summary>
		/// Creates a new instance of <see cref="SpiderPlotLegendItem"/>
		/// </summary>
		/// <param name="plotLegend">instance of <see cref="PlotLegend"/></param>
		/// <param name="series">instance of <see cref="ISeries1Index"/></param>
		/// <exception cref="ArgumentNullException">if the plot legend or the series are null</exception>
		public SpiderPlotLegendItem(PlotLegend plotLegend, ISeries1Index series)
			: base(plotLegend, series)
		{
			m_series = series;
			// The cast throws InvalidCastException if the plot's model is not a SpiderPlotModel.
			m_plotModel = (SpiderPlotModel) plotLegend.Plot.PlotViewModel.Model;

			// Each subscription here is removed in Dispose, so the view model and plot model stop
			// holding a reference to this item.
			RegisterPlotEvents();
			RegisterPlotModelEvents();

			CheckErrors();
		}

		/// <summary>
		/// Gets the current value for the specified column name
		/// </summary>
		/// <param name="columnName">name of the column</param>
		/// <returns>the value for the specified column</returns>
		public override object GetValueForColumn(string columnName)
		{
			// Only the value and name columns are served; any other name throws.
			switch (columnName)
			{
				case LEGENDITEMCOLUMNNAME_VALUE:
					return m_value;
				case StandardPlotLegendItemColumn.Name:
					return base.GetValueForColumn(columnName);
			}

			throw new NotSupportedException(string.Format(Properties.Resources.Exception_ColumnNameIsNotSupported, columnName));
		}

		public override void Dispose()
		{
			// Subscriptions are removed in reverse order of registration, before the base class
			// detaches its series events.
			UnregisterPlotModelEvents();
			UnregisterPlotEvents();

			base.Dispose();
		}

		/// <summary>
		/// Gets the rotation speed of the current series
		/// </summary>
		protected override string GetRotationSpeed()
		{
			// The speed is always given in revolutions per minute, at the index returned by
			// GetCurrentSpeedIndex.
			return GetRotationSpeed(SystemUnitsProvider.Units.RevolutionPerMinute);
		}

		/// <summary>
		/// Gets the timestamp text of the current series
		/// </summary>
		protected override string GetTimestamp()
		{
			var plot = PlotLegend.Plot;
			// SpecificValue shows the end of the series' own time range, while LastValue shows the
			// whole global range from min to max.
			switch (m_plotModel.DataSettingMode)
			{
				case DataSettingMode.SpecificValue:
					{
						var selectionRange = m_series.TimeRange;
						// A null range, or one that is not IsValidOrEmpty, gives an empty
						// timestamp.
						return selectionRange is not { IsValidOrEmpty: true } ? string.Empty : selectionRange.Max.GetDateTimeText();
					}

				case DataSettingMode.LastValue:
					{
						var selectionRange = plot.PlotViewModel.GlobalTimeRange;
						return selectionRange is not { IsValidOrEmpty: true} ? string.Empty : SeriesTextHelper.GetTimeRangeText(selectionRange.Min, selectionRange.Max);
					}

				default:
					throw new NotSupportedException(string.Format(Properties.Resources.Exception_DataSettingModeIsNotSupported, m_plotModel.DataSettingMode));
			}
		}

		protected override string GetMainCursorInfo()
		{
			return string.Empty;
		}

		protected override string GetDeltaCursorInfo()
		{
			return string.Empty;
		}

		protected override string GetCursorDiffAmplitude()
		{
			return string.Empty;
		}

		protected override string GetCursorDiffBase()
		{
			return string.Empty;
		}

		protected override LantariaQuality GetQuality()
		{
			var plot = PlotLegend.Plot;
			switch (m_plotModel.DataSettingMode)
			{
				case DataSettingMode.SpecificValue:
					{
						// Uses the last point; an empty series gives -1 and therefore Uncertain
						// quality.
						var index = m_series.PointCount - 1;
						if (index < 0) { return LantariaQuality.Uncertain; }

						return m_series.GetQuality(index);
					}

				case DataSettingMode.LastValue:
					{
						var selectionRange = plot.PlotViewModel.GlobalTimeRange;
						if (selectionRange is not { IsValidOrEmpty: true }) { return LantariaQuality.Uncertain; }

						// Finds the point with the same UTC conversion and lookup as GetValue, but
						// it recomputes the index instead of reading m_currentIndex.
						var dataPointValue = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(selectionRange.Max);
						var dateTimeDimension = m_series[SeriesDimensionType.Time] as ISeriesDimensionDateTime;
						var dataPointValues = new CursorDataPointValues(dateTimeDimension, dataPointValue);
						
						var indexMode = m_series.GetIndex(dataPointValues, out var currentIndex);

						return GetQuality(m_series, indexMode, currentIndex);
					}

				default:
					throw new NotSupportedException(string.Format(Properties.Resources.Exception_DataSettingModeIsNotSupported, m_plotModel.DataSettingMode));
			}
		}

		/// <summary>
		/// Determines the index of the current speed.
		/// This function only supports time dimensions
		/// </summary>
		protected override double GetCurrentSpeedIndex()
		{
			// Not recomputed here; the value is only current after GetValue ran inside
			// NotifyAllPropertiesChanged.
			return m_currentIndex;
		}

		protected override void NotifyAllPropertiesChanged()
		{
			// The cached fields are refreshed before the base notification, so bound columns read
			// the new text, severity and index.
			if (UpdateEnabled)
			{
				m_value = GetValue();
			}
			base.NotifyAllPropertiesChanged();
		}

		#region Register/Unregister PlotModel events.

		private void RegisterPlotEvents()
		{
			PlotLegend.Plot.PlotViewModel.GlobalTimeRangeChanged += OnPlotGlobalTimeRangeChanged;
		}

		private void UnregisterPlotEvents()
		{
			PlotLegend.Plot.PlotViewModel.GlobalTimeRangeChanged -= OnPlotGlobalTimeRangeChanged;
		}

		private void RegisterPlotModelEvents()
		{
			m_plotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
			m_plotModel.ApplySlowRollCompensationChanged += OnPlotModelApplySlowRollCompensationChanged;
			m_plotModel.PhaseVisibilityChanged += OnPlotModelPhaseVisibilityChanged;
			m_plotModel.FrequencyVisibilityChanged += OnPlotModelFrequencyVisibilityChanged;
		}

		private void UnregisterPlotModelEvents()
		{
			m_plotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
			m_plotModel.ApplySlowRollCompensationChanged -= OnPlotModelApplySlowRollCompensationChanged;
			m_plotModel.PhaseVisibilityChanged -= OnPlotModelPhaseVisibilityChanged;
			m_plotModel.FrequencyVisibilityChanged -= OnPlotModelFrequencyVisibilityChanged;
		}

		#endregion

		/// <summary>
		/// Gets the value text of the index, by combining all dimensions.
		/// </summary>
		private string GetValue()
		{
			// The finally block ends the read operation on every return path, including the early
			// "no data" return and thrown exceptions.
			m_series.BeginReadOperation();
			try
			{
				// With no points, m_currentIndex and m_mainSeverityLevel keep their previous
				// values.
				if (m_series.PointCount == 0)
				{
					return Properties.Resources.PlotLegend_NoData;
				}

				var plot = PlotLegend.Plot;
				switch (m_plotModel.DataSettingMode)
				{
					case DataSettingMode.SpecificValue:
						// With 5 points the index is 4, always treated as lying on a data point.
						m_currentIndex = m_series.PointCount - 1;
						m_mainSeverityLevel = GetSeverityLevel(m_series as IStaticDataSeries, IndexMode.OnDataPoint, m_currentIndex);
						return GetValueText(m_currentIndex, IndexMode.OnDataPoint);

					case DataSettingMode.LastValue:
						{
							var selectionRange = plot.PlotViewModel.GlobalTimeRange;
							if (selectionRange is { IsValidOrEmpty: true })
							{
								var dataPointValue = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(selectionRange.Max);
								var dateTimeDimension = m_series[SeriesDimensionType.Time] as ISeriesDimensionDateTime;
								var dataPointValues = new CursorDataPointValues(dateTimeDimension, dataPointValue);

								// GetIndex writes the index straight into m_currentIndex and
								// reports whether the time lies on a point, between two points or
								// out of range.
								var indexMode = m_series.GetIndex(dataPointValues, out m_currentIndex);
								m_mainSeverityLevel = GetSeverityLevel(m_series as IStaticDataSeries, indexMode, m_currentIndex);

								// The text is built before the mode is checked, and it is
								// discarded when the mode is OutOfRange.
								var indexText = GetValueText(m_currentIndex, indexMode);
								switch (indexMode)
								{
									case IndexMode.OutOfRange:
										return Properties.Resources.PlotLegend_NotAvailable;

									case IndexMode.OnDataPoint:
										return indexText ?? "";

									case IndexMode.BetweenTwoPoints:
										// A value between two points is wrapped in angle brackets,
										// for example "<text>".
										return $"<{indexText}>";

									default:
										throw new NotSupportedException($"Index mode '{indexMode}' is not supported.");
								}

							}
							// A null or invalid global range gives the same "not available" text
							// as an out-of-range time.
							return Properties.Resources.PlotLegend_NotAvailable;
						}

					default:
						throw new NotSupportedException(string.Format(Properties.Resources.Exception_DataSettingModeIsNotSupported, m_plotModel.DataSettingMode));
				}
			}
			finally
			{
				m_series.EndReadOperation();
			}
		}

		/// <summary>
		/// Gets the text for all dimensions of the specified point index
		/// </summary>
		/// <param name="index">index of the point to retrieve</param>
		/// <param name="indexMode">index mode</param>
		/// <returns>combined text of all dimensions</returns>
		private string GetValueText(double index, IndexMode indexMode)
		{
			// Baseline values are used only when the mode is Overlaid and the model supports
			// baselines; otherwise measured values are used.
			var baselineMode = m_plotModel.BaselineMode.Equals(BaselineMode.Overlaid) && m_plotModel.SupportsBaseline ? ChartSeriesBaselineMode.Baseline : ChartSeriesBaselineMode.Measure;
			// Every dimension's text is computed against this base dimension of the plot model.
			var dimension = m_series[m_plotModel.BaseDimensionType];

			// get mandatory amplitude
			var amplitude = m_series[SeriesDimensionType.Amplitude] as ISeriesDimensionFloat;
			// Without an amplitude dimension nothing is shown, even when phase or frequency exist.
			if (amplitude is null) { return string.Empty; }

			var dataStringBuilder = new StringBuilder();
			dataStringBuilder.Append(SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, amplitude, dimension, baselineMode,
				m_plotModel.ApplySlowRollCompensation, true, true, false, AxisDisplayScale.Linear));

			// optionally add phase
			var phaseDimension = m_series[SeriesDimensionType.Phase] as ISeriesDimensionFloat;
			// Phase is added only when the series has it and the model's PhaseVisible is set.
			if (phaseDimension is not null && m_plotModel.PhaseVisible)
			{
				dataStringBuilder.Append(DIMENSION_SEPARATOR);
				var showUnit = true;
				dataStringBuilder.Append(SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, phaseDimension, dimension, baselineMode,
					m_plotModel.ApplySlowRollCompensation, showUnit, true, false, AxisDisplayScale.Linear));
			}

			// optionally add frequency
			var frequencyDimension = m_series[SeriesDimensionType.Frequency] as ISeriesDimensionFloat;
			if (frequencyDimension is not null && m_plotModel.FrequencyVisible)
			{
				dataStringBuilder.Append(DIMENSION_SEPARATOR);
				// Unlike amplitude and phase, frequency always passes false for slow roll
				// compensation.
				dataStringBuilder.Append(SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, frequencyDimension, dimension, baselineMode,
					false, true, true, false, AxisDisplayScale.Linear));
			}

			// optionally add pole number
			var polesDimension = m_series[SeriesDimensionType.Pole] as ISeriesDimensionFloat;
			// Added only if the value can be read and is whole: 3.0 adds " | P3", while 2.5 is
			// skipped.
			if (polesDimension is not null && m_series.GetValue(index, polesDimension, out float poleValue) && !poleValue.HasDecimals())
			{
				dataStringBuilder.Append(DIMENSION_SEPARATOR);
				dataStringBuilder.Append(string.Format(POLE_NUMBER_FORMAT, poleValue.ToString(CultureInfo.CurrentCulture)));
			}

			// optionally add angle
			var angleDimension = m_series[SeriesDimensionType.Angle] as ISeriesDimensionFloat;
			// The angle is shown only on an exact data point, never for values between two points.
			if (angleDimension is not null && indexMode == IndexMode.OnDataPoint)
			{
				dataStringBuilder.Append(DIMENSION_SEPARATOR);
				dataStringBuilder.Append(SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, angleDimension, dimension, baselineMode,
					false, true, true, false, AxisDisplayScale.Linear));
			}

			return dataStringBuilder.ToString();
		}

		#region Handle Plot events.

		/// <summary>
		/// The global range decides the LastValue index and timestamp, so the whole row is
		/// recomputed.
		/// </summary>
		private void OnPlotGlobalTimeRangeChanged(object sender, EventArgs args)
		{
			NotifyAllPropertiesChanged();
		}

		#endregion

		#region Handle PlotModel events.

		/// <summary>
		/// This handler and the three after it refresh the full row, because each setting feeds
		/// into GetValueText.
		/// </summary>
		private void OnPlotModelBaselineModeChanged(object sender, EventArgs args)
		{
			NotifyAllPropertiesChanged();
		}

		private void OnPlotModelApplySlowRollCompensationChanged(object sender, EventArgs args)
		{
			NotifyAllPropertiesChanged();
		}

		private void OnPlotModelPhaseVisibilityChanged(object sender, EventArgs args)
		{
			NotifyAllPropertiesChanged();
		}

		private void OnPlotModelFrequencyVisibilityChanged(object sender, EventArgs eventArgs)
		{
			NotifyAllPropertiesChanged();
		}

		#endregion
	}
}
