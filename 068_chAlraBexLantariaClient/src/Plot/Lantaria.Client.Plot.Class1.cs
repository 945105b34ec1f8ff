/*
 * Holds the display value of one series at either its newest point or a chosen timestamp, and
 * raises ValuesChanged when that value, its severity, quality or data availability changes. The
 * abstract base subscribes to series events in its constructor and resolves each change to a point
 * index. UpdateValueAndNotify then reads timestamp, severity and quality at that index inside a
 * series read operation and calls the subclass's HandleValueChanged. The vector subclass computes
 * amplitude and phase through the protected GetValue, which applies baseline, slow roll
 * compensation and full display range scaling. Subclasses must call Initialize only after their
 * dimensions are assigned, and Dispose detaches every handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// If HasData is false, all other members have indeterminate values and should not be used
	/// </summary>
	public abstract class SingleDataPlotMeasurements : IDisposable
	{
		#region Properties

		/// <summary>
		/// Fetched once in the constructor. It is used both to build the cursor for
		/// timestamp-to-index lookups and to read the timestamp stored at an index.
		/// </summary>
		private readonly ISeriesDimensionDateTime m_timeDimension;

		public abstract IEnumerable<SingleDataPlotMeasurementDimension> PlotMeasurementDimensions { get; }

		public virtual string Name { get { return string.Empty; } }

		/// <summary>
		/// Used to know if the live data can be displayed
		/// </summary>
		public bool HasData { get; private set; }

		/// <summary>
		/// Set only by DisplaySpecificValue; the LastValue update path in OnSeriesPointsChanged
		/// leaves it as it was.
		/// </summary>
		public bool IsInterpolledData { get; private set; }

		/// <summary>
		/// True if not live data, or Historical, or (Live and the live data are valid)
		/// </summary>
		public bool IsValidData { get { return !IsLiveData || DataSettingMode == DataSettingMode.SpecificValue || (m_isLastLiveDataValid && DataSettingMode == DataSettingMode.LastValue); } }

		/// <summary>
		/// False for any series that does not implement IBaselineSeries.
		/// </summary>
		public bool HasBaselineDefined { get { return Series is IBaselineSeries && ((IBaselineSeries) Series).IsBaselineDefined; } }

		/// <summary>
		/// Guid related to this instance
		/// </summary>
		public Guid Identifier { get; }

		/// <summary>
		/// The monitoring object name of the displayed measurements
		/// </summary>
		public string MeasurementName { get { return Series.Name; } }

		public SeverityLevel SeverityLevel { get; private set; }

		public IEnumerable<string> QualityErrors { get; private set; }

		public LantariaQuality Quality { get; private set; }

		public abstract float GetValue(MeasurementDataType measurementDataType);

		public abstract bool TryGetValueInfos(MeasurementDataType measurementDataType, out float value, out PhysicalQuantityInfo physicalQuantityInfo);

		/// <summary>
		/// Index of the newest point, set on each non-empty PointsChanged as PointCount - 1; -1
		/// means no change has been seen yet.
		/// </summary>
		private double m_mostRecentDataIndex = -1;
		/// <summary>
		/// Index currently displayed; -1 means none yet. It is a double because GetIndex can return
		/// a position between two points, and SetBaseline and CanApplyBaseLine also reject NaN.
		/// </summary>
		private double m_currentDataIndex = -1;

		/// <summary>
		/// Switching to LastValue jumps at once to the newest timestamp. Switching away keeps the
		/// current index until DisplaySpecificValue is called.
		/// </summary>
		public DataSettingMode DataSettingMode
		{
			get => m_dataSettingMode;
			set
			{
				if (m_dataSettingMode != value)
				{
					m_dataSettingMode = value;
					if (m_dataSettingMode == DataSettingMode.LastValue)
					{
						DisplayLastValue();
					}
				}
			}
		}

		/// <summary>
		/// Starts true and m_lastDataReceivedTime starts at construction time, so a new instance
		/// stays valid until one ValidityTimeout has passed without points.
		/// </summary>
		private bool m_isLastLiveDataValid = true;
		private DateTime m_lastDataReceivedTime = DateTime.UtcNow;
		private DataSettingMode m_dataSettingMode;
		/// <summary>
		/// Remembered timestamp, re-resolved on each PointsChanged outside LastValue mode because
		/// new points can change which index it maps to.
		/// </summary>
		private DateTime? m_currentDisplayDateTime;

		/// <summary>
		/// Zero disables the check in CheckLiveDataValidity.
		/// </summary>
		public TimeSpan ValidityTimeout { get; set; }

		/// <summary>
		/// Indicates if the current measurement is being updated at the maximum frame rate
		/// </summary>
		public bool IsLiveData { get; set; }

		#endregion

		public IStaticDataSeries Series { get; }

		protected SingleDataPlotMeasurements(IStaticDataSeries series, DateTime? currentDisplayDateTime)
		{
			if (series == null)
			{
				throw new ArgumentNullException(nameof(series));
			}
			Series = series;
			m_timeDimension = (ISeriesDimensionDateTime) Series[SeriesDimensionType.Time];
			m_currentDisplayDateTime = currentDisplayDateTime;

			Identifier = Guid.NewGuid();
			// Assigns the field rather than the property, so the setter's DisplayLastValue does
			// not run before a subclass has set up the dimensions HandleValueChanged reads.
			m_dataSettingMode = DataSettingMode.LastValue;
			RegisterSeriesEvents();
		}

		public void SetBaseline()
		{
			// No-op when the series has no baseline support or nothing is displayed yet; the
			// baseline is taken at the displayed index, which may be fractional.
			if (Series is IBaselineSeries series && !double.IsNaN(m_currentDataIndex) && !m_currentDataIndex.Equals(-1d))
			{
				series.SetBaseline(m_currentDataIndex);
			}
		}

		public bool CanApplyBaseLine()
		{
			return Series is IBaselineSeries && !double.IsNaN(m_currentDataIndex) && !m_currentDataIndex.Equals(-1d);
		}


		/// <summary>
		/// Sets the value which will be return, if exist, to the specified timestamp
		/// </summary>
		/// <param name="timestamp"></param>
		public void DisplaySpecificValue(DateTime timestamp)
		{
			double index;
			// The index is stored even when the result is OutOfRange, so m_currentDataIndex holds
			// whatever the series wrote out.
			var operationResult = Series.GetIndex(new CursorDataPointValues(m_timeDimension, timestamp), out index);
			m_currentDataIndex = index;
			// Out of range clears HasData and notifies, while the value properties keep their
			// previous content.
			if (operationResult != IndexMode.OutOfRange)
			{
				IsInterpolledData = operationResult == IndexMode.BetweenTwoPoints;
				UpdateValueAndNotify(index);
			}
			else
			{
				HasData = false;
				NotifyValuesChanged();
			}

			// Stored whatever the lookup result, so a later PointsChanged retries the same
			// timestamp once data covering it arrives.
			m_currentDisplayDateTime = timestamp;
		}

		/// <summary>
		/// Can be used to notify of changes after the timout of the Data
		/// </summary>
		public void CheckLiveDataValidity()
		{
			// Returns early once data is already invalid, so ValuesChanged fires once per expiry;
			// validity is restored only by the next PointsChanged while IsLiveData. Example:
			// timeout 5 s, last point at t, calls at t+5 s then t+6 s notify once.
			if (ValidityTimeout == TimeSpan.Zero || !IsLiveData || !m_isLastLiveDataValid)
			{
				return;
			}

			if (DateTime.UtcNow - m_lastDataReceivedTime >= ValidityTimeout)
			{
				m_isLastLiveDataValid = false;
				NotifyValuesChanged();
			}
		}

		/// <summary>
		/// triggered when values are changed
		/// </summary>
		public event EventHandler<SingleDataPlotMeasurements, EventArgs> ValuesChanged;

		public event EventHandler<SingleDataPlotMeasurementDimension, EventArgs> PlotMeasurementDimensionUnitChanged;

		public event EventHandler<SingleDataPlotMeasurementDimension, EventArgs> PlotMeasurementDimensionRectifierChanged;

		public event EventHandler<SingleDataPlotMeasurementDimension, EventArgs> PlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;

		public virtual void Dispose()
		{
			UnregisterSeriesEvents();
		}

		/// <summary>
		/// Shows the newest point if the series has any timestamps; subclasses call it at the end
		/// of their constructor.
		/// </summary>
		protected void Initialize()
		{
			DisplayLastValue();
		}

		/// <summary>
		/// Gets the current value expressed in the user set units
		/// </summary>
		/// <param name="plotMeasurementDimension"></param>
		/// <param name="index"></param>
		/// <param name="supportsSlowRollCompensation">If true, the SRC will be used if enabled</param>
		/// <param name="isInFullDisplayRange"></param>
		/// <returns></returns>
		protected float GetValue(SingleDataPlotMeasurementDimension plotMeasurementDimension, bool isInFullDisplayRange, double index, bool supportsSlowRollCompensation)
		{
			float res;
			if (supportsSlowRollCompensation && plotMeasurementDimension.ApplySlowRollCompensation)
			{
				Series.GetValueForBaselineMode(index, plotMeasurementDimension.SeriesDimension, Series[SeriesDimensionType.Time], plotMeasurementDimension.BaseLineMode == BaselineMode.Deviation ? ChartSeriesBaselineMode.Deviation : ChartSeriesBaselineMode.Measure, true, out res);
			}
			else
			{
				switch (plotMeasurementDimension.BaseLineMode)
				{
					case BaselineMode.Off:
						Series.GetValue(index, plotMeasurementDimension.SeriesDimension, out res);
						break;
					case BaselineMode.Deviation:
						if (Series is IBaselineSeries series)
						{
							if (isInFullDisplayRange)
							{
								series.GetBaselineDeviationFsdValue(index, plotMeasurementDimension.SeriesDimension, Series[SeriesDimensionType.Time], out res);
							}
							else
							{
								series.GetBaselineDeviationValue(index, plotMeasurementDimension.SeriesDimension, Series[SeriesDimensionType.Time], out res);
							}

							// Returns early because the deviation getters already chose FSD or
							// plain deviation, so the scaling at the end is skipped.
							return res;
						}
						throw new NotSupportedException("Unable to cast a non baseline series to a baseline seris");
					default:
						throw new NotSupportedException($"The baselineMode: {plotMeasurementDimension.BaseLineMode}  is not supported");
				}
			}

			// Reached by both the slow roll path and the Off path, and converts the value to a
			// full display range value.
			if (isInFullDisplayRange)
			{
				// Bounds use the dimension's current unit, rectifier and angle convention, so they
				// follow changes of those settings.
				Series.GetFullDisplayRange(plotMeasurementDimension.SeriesDimension, plotMeasurementDimension.SeriesDimension.Unit, plotMeasurementDimension.SeriesDimension.Rectifier, plotMeasurementDimension.SeriesDimension.AngleConvention, out float lowBoundary, out float highBoundary);
				res = SeriesHelper.ComputeFsdValue(res, lowBoundary, highBoundary);
			}

			return res;
		}

		/// <summary>
		/// Recomputes with current settings. In LastValue mode before any PointsChanged,
		/// m_mostRecentDataIndex is still -1, so the index set by Initialize is used. With neither
		/// index known nothing happens.
		/// </summary>
		protected void RefreshValues()
		{
			if (DataSettingMode == DataSettingMode.LastValue && m_mostRecentDataIndex != -1)
			{
				UpdateValueAndNotify(m_mostRecentDataIndex);
			}
			else
			{
				if (m_currentDataIndex != -1)
				{
					UpdateValueAndNotify(m_currentDataIndex);
				}
			}
		}

		protected void NotifyPlotMeasurementDimensionUnitChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs args)
		{
			PlotMeasurementDimensionUnitChanged?.Invoke(singleDataPlotMeasurementDimension, args);
		}

		protected void NotifyPlotMeasurementDimensionRectifierChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs args)
		{
			PlotMeasurementDimensionRectifierChanged?.Invoke(singleDataPlotMeasurementDimension, args);
		}

		protected void NotifyPlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs args)
		{
			PlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged?.Invoke(singleDataPlotMeasurementDimension, args);
		}

		protected abstract void HandleValueChanged(double index);

		/// <summary>
		/// Called from the base constructor; the baseline event is hooked only for series
		/// implementing IBaselineSeries, and UnregisterSeriesEvents mirrors this.
		/// </summary>
		private void RegisterSeriesEvents()
		{
			Series.PointsChanged += OnSeriesPointsChanged;
			Series.AllPointsUpdated += OnSeriesAllPointsUpdated;
			Series.AllPointsRemoved += OnSeriesAllPointsRemoved;
			Series.TimestampsModified += OnSeriesTimestampsModified;
			if (Series is IBaselineSeries baselineSeries)
			{
				baselineSeries.BaselineDataChanged += OnBaselineDataChanged;
			}
		}

		private void UnregisterSeriesEvents()
		{
			Series.PointsChanged -= OnSeriesPointsChanged;
			Series.AllPointsUpdated -= OnSeriesAllPointsUpdated;
			Series.AllPointsRemoved -= OnSeriesAllPointsRemoved;
			Series.TimestampsModified -= OnSeriesTimestampsModified;
			if (Series is IBaselineSeries baselineSeries)
			{
				baselineSeries.BaselineDataChanged -= OnBaselineDataChanged;
			}
		}

		private void DisplayLastValue()
		{
			// A default DateTime means the series has no timestamps, and then nothing changes.
			var mostRecentValueDateTime = Series.Timestamps.LastOrDefault();
			if (mostRecentValueDateTime != default(DateTime))
			{
				DisplaySpecificValue(mostRecentValueDateTime);
			}
		}

		private void NotifyValuesChanged()
		{
			ValuesChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// ValuesChanged is raised only when a timestamp could be read at the index; otherwise no
		/// property changes.
		/// </summary>
		private void UpdateValueAndNotify(double index)
		{
			var valuePresent = false;
			// The finally block ends the read operation even if HandleValueChanged throws, and the
			// event is raised after it ends, outside the read operation.
			Series.BeginReadOperation();
			try
			{
				DateTime timestamp;
				if (Series.GetValue(index, m_timeDimension, out timestamp))
				{
					SeverityLevel = Series.GetSeverity(index);
					Quality = Series.GetQuality(index);
					QualityErrors = Series.GetQualityErrors(index);
					HandleValueChanged(index);
					valuePresent = true;

					// HasData is only ever set true here; clearing it is left to the out of range,
					// all removed and timestamps modified paths.
					if (Series.PointCount > 0)
					{
						HasData = true;
					}
				}
			}
			finally
			{
				Series.EndReadOperation();
			}

			if (valuePresent)
			{
				NotifyValuesChanged();
			}
		}

		/// <summary>
		/// Example: after a change the series has 10 points, so the newest index is 9. In LastValue
		/// mode the display moves only if an Add change includes index 9; edits to older points
		/// leave it alone.
		/// </summary>
		private void OnSeriesPointsChanged(object sender, MultipleOrderedItemsEventsArgs<int> e)
		{
			if (!e.ItemsChanges.Any())
			{
				return;
			}
			m_mostRecentDataIndex = Series.PointCount - 1;
			if (m_dataSettingMode == DataSettingMode.LastValue)
			{
				if (e.ItemsChanges.Where(i => i.Key == OperationType.Add).Select(i => i.Value).Contains((int) m_mostRecentDataIndex))
				{
					m_currentDataIndex = m_mostRecentDataIndex;
					UpdateValueAndNotify(m_mostRecentDataIndex);
				}
			}
			else if (m_currentDisplayDateTime.HasValue)
			{
				DisplaySpecificValue(m_currentDisplayDateTime.Value);
			}

			// Refreshed for any non-empty change in any mode, removals included.
			if (IsLiveData)
			{
				m_isLastLiveDataValid = true;
				m_lastDataReceivedTime = DateTime.UtcNow;
			}
		}

		private void OnSeriesAllPointsRemoved(object sender, EventArgs e)
		{
			// Values keep their last content; HasData false tells consumers to ignore them.
			HasData = false;
			NotifyValuesChanged();
		}

		private void OnSeriesAllPointsUpdated(object sender, EventArgs e)
		{
			// Recomputes at the displayed index rather than the newest one.
			UpdateValueAndNotify(m_currentDataIndex);
		}

		private void OnSeriesTimestampsModified(ITimeNavigableSeries sender, TimestampsModifiedEventArgs args)
		{
			// Acts only when no timestamps were added and the series is empty, resetting severity
			// to Unknown, quality to Uncertain and errors to empty.
			if (!args.AddedTimestamps.Any() && Series.PointCount == 0)
			{
				HasData = false;
				SeverityLevel = SeverityLevel.Unknown;
				Quality = LantariaQuality.Uncertain;
				QualityErrors = new string[] { };
				NotifyValuesChanged();
			}
		}

		/// <summary>
		/// A new baseline changes deviation values, so they are read again.
		/// </summary>
		private void OnBaselineDataChanged(IBaselineSeries sender, EventArgs args)
		{
			RefreshValues();
		}
	}

	/// <summary>
	/// Amplitude and phase pair read from a vector series, each through its own dimension settings
	/// and with slow roll compensation allowed.
	/// </summary>
	public class VectorSingleDataPlotMeasurements : SingleDataPlotMeasurements
	{
		#region Properties

		public float PhaseValue { get; private set; }

		public SingleDataPlotMeasurementDimension PhaseDimension { get; }

		public float AmplitudeValue { get; private set; }

		public SingleDataPlotMeasurementDimension AmplitudeDimension { get; }

		/// <summary>
		/// A new array on each access, amplitude first.
		/// </summary>
		public override IEnumerable<SingleDataPlotMeasurementDimension> PlotMeasurementDimensions => new[] { AmplitudeDimension, PhaseDimension };
		#endregion

		/// <summary>
		/// The base constructor has already hooked series events before these null checks run.
		/// Initialize comes last so HandleValueChanged sees both dimensions.
		/// </summary>
		public VectorSingleDataPlotMeasurements(IVectorSeries vectorSeries, SingleDataPlotMeasurementDimension amplitudeMeasurementDimension, SingleDataPlotMeasurementDimension phaseMeasurementDimension, DateTime? currentDisplayDateTime)
			: base(vectorSeries, currentDisplayDateTime)
		{
			if (amplitudeMeasurementDimension == null)
			{
				throw new ArgumentNullException(nameof(amplitudeMeasurementDimension));
			}
			if (phaseMeasurementDimension == null)
			{
				throw new ArgumentNullException(nameof(phaseMeasurementDimension));
			}

			AmplitudeDimension = amplitudeMeasurementDimension;
			PhaseDimension = phaseMeasurementDimension;
			RegisterAmplitudeMeasurementDimensionEvents();
			RegisterPhaseMeasurementDimensionEvents();
			Initialize();
		}

		/// <summary>
		/// Returns the values cached by the last HandleValueChanged; other types throw, while
		/// TryGetValueInfos returns false with float.MinValue and null.
		/// </summary>
		public override float GetValue(MeasurementDataType measurementDataType)
		{
			switch (measurementDataType)
			{
				case MeasurementDataType.Amplitude:
					return AmplitudeValue;
				case MeasurementDataType.Phase:
					return PhaseValue;
				default:
					throw new NotSupportedException($"The measurement data type: {measurementDataType} is not supported");
			}
		}

		public override bool TryGetValueInfos(MeasurementDataType measurementDataType, out float value, out PhysicalQuantityInfo physicalQuantityInfo)
		{
			value = float.MinValue;
			physicalQuantityInfo = null;
			switch (measurementDataType)
			{
				case MeasurementDataType.Amplitude:
					value = AmplitudeValue;
					physicalQuantityInfo = AmplitudeDimension.PhysicalQuantityInfo;
					return true;
				case MeasurementDataType.Phase:
					value = PhaseValue;
					physicalQuantityInfo = PhaseDimension.PhysicalQuantityInfo;
					return true;
				default:
					return false;
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			UnregisterAmplitudeMeasurementDimensionEvents();
			UnregisterPhaseMeasurementDimensionEvents();
		}

		/// <summary>
		/// Both values are read at the same index, each using its own dimension's full display
		/// range flag.
		/// </summary>
		protected override void HandleValueChanged(double index)
		{
			AmplitudeValue = GetValue(AmplitudeDimension, AmplitudeDimension.PhysicalQuantityInfo.IsInFullDisplayRange, index, true);
			PhaseValue = GetValue(PhaseDimension, PhaseDimension.PhysicalQuantityInfo.IsInFullDisplayRange, index, true);
		}

		private void RegisterAmplitudeMeasurementDimensionEvents()
		{
			// Both dimensions share the same handlers; forwarded events carry the dimension that
			// raised them.
			AmplitudeDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
			AmplitudeDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
			AmplitudeDimension.BaseLineModeChanged += OnBaseLineModeChanged;
			AmplitudeDimension.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
			AmplitudeDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged += OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
		}

		private void UnregisterAmplitudeMeasurementDimensionEvents()
		{
			AmplitudeDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
			AmplitudeDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
			AmplitudeDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
			AmplitudeDimension.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
			AmplitudeDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -= OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
		}

		private void RegisterPhaseMeasurementDimensionEvents()
		{
			PhaseDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
			PhaseDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
			PhaseDimension.BaseLineModeChanged += OnBaseLineModeChanged;
			PhaseDimension.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
			PhaseDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged += OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
		}

		private void UnregisterPhaseMeasurementDimensionEvents()
		{
			PhaseDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
			PhaseDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
			PhaseDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
			PhaseDimension.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
			PhaseDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -= OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
		}

		/// <summary>
		/// Refreshing first means ValuesChanged, when a value is present, reaches listeners before
		/// the forwarded unit change.
		/// </summary>
		private void OnMeasurementDimensionUnitChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
		{
			RefreshValues();
			NotifyPlotMeasurementDimensionUnitChanged(singleDataPlotMeasurementDimension, eventArgs);
		}

		private void OnMeasurementDimensionRectifierChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
		{
			RefreshValues();
			NotifyPlotMeasurementDimensionRectifierChanged(singleDataPlotMeasurementDimension, eventArgs);
		}

		/// <summary>
		/// Baseline mode and slow roll changes only refresh values and are not forwarded as events.
		/// </summary>
		private void OnBaseLineModeChanged(object sender, EventArgs e)
		{
			RefreshValues();
		}

		private void OnApplySlowRollCompensationChanged(object sender, EventArgs e)
		{
			RefreshValues();
		}

		private void OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
		{
			RefreshValues();
			NotifyPlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(singleDataPlotMeasurementDimension, eventArgs);
		}
	}
}
