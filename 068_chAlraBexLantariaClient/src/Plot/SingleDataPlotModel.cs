namespace ch.AlraBex.Lantaria.Client.Plot
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Common.Configuration;
	using Client.AxisSystem;
	using Plot.DataCursor;
	using Series;


	using System.Xml;

	using Xml;

	using Settings;

	/// <summary>
	/// A plot model to display a single data value.
	/// Includes base implementation accessible from all single data
	/// plot models.
	/// </summary>
	public abstract class SingleDataPlotModel : PlotModel, IBaselinePlotModel, ISlowRollPlotModel, ILiveDataValidityChecker,
	                                            IAlarmLimitsPlotModel
	{
		private const double                SERIES_RATIO          = 0.3;
		private const double                PLOT_OVERHEAD         = 1000000;
		private const int                   DATA_COMMAND_QUEUE_CAPACITY = 64;

		private const string XML_ELEMENT_PLOT_MODEL                     = "SingleDataPlotModel";
		private const string XML_ELEMENT_BASE                           = "Base";
		private const string XML_ATTRIBUTE_AMPLITUDEVISIBLE             = "AmplitudeVisible";
		private const string XML_ATTRIBUTE_PHASEVISIBLE                 = "PhaseVisible";
		private const string XML_ATTRIBUTE_FREQUENCYVISIBLE             = "FrequencyVisible";
		private const string XML_ATTRIBUTE_COLORMODE                    = "ColorMode";
		private const string XML_ATTRIBUTE_BASELINEMODE                 = "BaselineMode";
		private const string XML_ATTRIBUTE_SHOWLABELS                   = "ShowLabels";
		private const string XML_ATTRIBUTE_SHOWAXISTITLES               = "ShowAxisTitles";
		private const string XML_ATTRIBUTE_TRYSHOWALARMLIMITS           = "TryShowAlarmLimits";
		private const string XML_ATTRIBUTE_APPLYSLOWROLLCOMPENSATION    = "ApplySlowRollCompensation";
		private const string XML_ATTRIBUTE_VALIDITY_TIMEOUT             = "ValidityTimeout";

		private static readonly TimeSpan m_liveDataValidityCheckInterval = TimeSpan.FromSeconds(1.0);

		private bool                        m_showLabels;
		private bool                        m_showAxisTitles;
		private bool                        m_applySlowRollCompensation;
		private TimeSpan                    m_validityTimeout;
		private BaselineMode                m_baselineMode;
		private bool                        m_supportsBaseline;
		private ColorMode                   m_colorMode;
		private bool                        m_showAlarmLimits;

		/// <summary>
		/// Determines if the amplitude component of data is visible or not.
		/// </summary>
		protected bool          AmplitudeIsVisible;
		/// <summary>
		/// Determines if the phase component of data is visible or not.
		/// </summary>
		protected bool          PhaseIsVisible;
		/// <summary>
		/// Determines if the frequency component of data is visible or not.
		/// </summary>
		protected bool          FrequencyIsVisible;

		/// <summary>
		/// Determines if the model should try to show alarm limits
		/// </summary>
		protected bool          TryToShowAlarmLimits;

		/// <summary>
		/// Retrieves all <see cref="SingleData"/> objects (all the objects of this plot).
		/// </summary>
		public abstract IEnumerable<SingleData> AllSingleData
		{
			get;
		}

		/// <summary>
		/// Gets all the active <see cref="SingleData"/> objects (without the <see cref="SingleData"/> that are marked as hidden).
		/// </summary>
		public abstract IEnumerable<SingleData> ActiveSingleData { get; }

		/// <summary>
		/// Event relative to changes on ShowLabels property.
		/// </summary>
		public event EventHandler<SingleDataPlotModel, EventArgs> ShowLabelsChanged;
		/// <summary>
		/// Event relative to changes on ShowAxisTitles property.
		/// </summary>
		public event EventHandler<SingleDataPlotModel, EventArgs> ShowAxisTitlesChanged;
		/// <summary>
		/// Event relative to changes on AmplitudeVisible property.
		/// </summary>
		public event EventHandler          AmplitudeVisibilityChanged;
		/// <summary>
		/// Event relative to changes on PhaseVisible property.
		/// </summary>
		public event EventHandler          PhaseVisibilityChanged;
		/// <summary>
		/// Event relative to changes on FrequencyVisible property.
		/// </summary>
		public event EventHandler          FrequencyVisibilityChanged;
		/// <summary>
		/// Event relative to changes on SupportsBaseline property.
		/// </summary>
		public event EventHandler          SupportsBaselineChanged;
		/// <summary>
		/// Event relative to changes on BaselineMode property.
		/// </summary>
		public event EventHandler          BaselineModeChanged;
		/// <summary>
		/// Event relative to changes on ApplySlowRollCompensation property.
		/// </summary>
		public event EventHandler          ApplySlowRollCompensationChanged;
		/// <summary>
		/// Event relative to changes on ColorMode property.
		/// </summary>
		public event EventHandler<SingleDataPlotModel, EventArgs> ColorModeChanged;
		/// <summary>
		/// Event relative to changes on ShowAlarmLimits
		/// </summary>
		public event EventHandler<IAlarmLimitsPlotModel, EventArgs> ShowAlarmLimitsChanged;
		/// <summary>
		/// The category of the data managed by this plot.
		/// </summary>
		public override DataCategory DataCategory
		{
			get { return DataCategory.SinglePoint; }
		}

		/// <summary>
		/// Gets the timespan added to the estimated processing time required by the plot
		/// in order to stay below performance limits (example: number of series processable in one data callback).
		/// </summary>
		public override double PerformancePlotOverhead
		{
			get { return PLOT_OVERHEAD; }
		}

		/// <summary>
		/// Returns true if this class of plot can provide a specific value (last value for live data, 
		/// value at a specified position for history data) through an IMonitorPlotModel interface.
		/// </summary>
		public override bool SupportsSpecificValue
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the dimension type used as a base for configuring data series for this plot.
		/// </summary>
		public override SeriesDimensionType BaseDimensionType
		{
			get { return SeriesDimensionType.Time; }
		}

		/// <summary>
		/// The supported data cursor types of this plot (must be a static value).
		/// </summary>
		public override IEnumerable<DataCursorType> SupportedDataCursorTypes
		{
			get { return new[] { DataCursorType.NoDataCursor }; }
		}

		/// <summary>
		/// Gets or sets whether slow roll compensation should be applied.
		/// This property only applies to the IEPE input module.
		/// </summary>
		public bool ApplySlowRollCompensation
		{
			get { return m_applySlowRollCompensation; }
			set
			{
				if (value == m_applySlowRollCompensation)
					return;

				// The order is: NotifyModelChanging, assign the field, propagate to the
				// SingleData, raise the specific event, then NotifyModelChanged. Listeners of the
				// specific event therefore already see the SingleData updated.
				NotifyModelChanging();

				m_applySlowRollCompensation = value;

				HandleApplySlowRollCompensationChanged();

				// A change here affects CanShowAlarmLimits, so ShowAlarmLimits is recomputed
				// after the change notifications.
				NotifyApplySlowRollCompensationChanged();
				NotifyModelChanged();

				ShowAlarmLimits = CanShowAlarmLimits();
			}
		}

		/// <summary>
		/// Determines the baseline mode for the plot.
		/// </summary>
		public BaselineMode BaselineMode
		{
			get { return m_baselineMode; }
			set
			{
				if (value == m_baselineMode)
					return;

				// Overlaid is rejected before any notification, so a failed set leaves the model
				// unchanged and no change events are raised.
				if (value == BaselineMode.Overlaid)
					throw new NotSupportedException("Overlaid baseline mode is no longer supported");

				NotifyModelChanging();

				m_baselineMode = value;

				// SupportsBaseline false forces each SingleData to BaselineMode.Off while the
				// model keeps the selected mode, so it applies again once baseline becomes
				// supported.
				HandleBaselineSettingsChanged();

				NotifyBaselineModeChanged();
				NotifyModelChanged();

				ShowAlarmLimits = CanShowAlarmLimits();
			}
		}

		/// <summary>
		/// Wether the model supports baseline
		/// </summary>
		public bool SupportsBaseline
		{
			get { return m_supportsBaseline; }

			// This setter does not call NotifyModelChanging or NotifyModelChanged; only the
			// SingleData update, the SupportsBaselineChanged event and the ShowAlarmLimits
			// recompute follow a change.
			protected set
			{
				if (m_supportsBaseline == value)
					return;

				m_supportsBaseline = value;
				HandleBaselineSettingsChanged();
				NotifySupportsBaselineChanged();

				ShowAlarmLimits = CanShowAlarmLimits();
			}
		}

		/// <summary>
		/// Determines whether or not to show the labels.
		/// </summary>
		public bool ShowLabels
		{
			get { return m_showLabels; }
			set
			{
				if (m_showLabels == value)
					return;

				NotifyModelChanging();

				m_showLabels = value;
				NotifyShowLabelsChanged();
				NotifyModelChanged();
			}
		}

		/// <summary>
		/// Determines whether or not to show the axis titles.
		/// This option is relevant only when axis titles are shown as a row at the top of the plot.
		/// </summary>
		public bool ShowAxisTitles
		{
			get { return m_showAxisTitles; }
			set
			{
				if (m_showAxisTitles == value)
					return;

				NotifyModelChanging();

				m_showAxisTitles = value;
				NotifyShowAxisTitlesChanged();
				NotifyModelChanged();
			}
		}

		/// <summary>
		/// Determines if the amplitude component of data is visible or not.
		/// </summary>
		public bool AmplitudeVisible
		{
			get { return AmplitudeIsVisible; }
			set
			{
				if (value == AmplitudeIsVisible)
					return;

				NotifyModelChanging();

				AmplitudeIsVisible = value;
				// The series are rebuilt before the events, so handlers observe the new set of
				// visible series.
				RefreshAxisSystemManagersSeries();

				NotifyAmplitudeVisibilityChanged();
				NotifyModelChanged();
			}
		}

		/// <summary>
		/// Determines if the phase component of data is visible or not.
		/// </summary>
		public bool PhaseVisible
		{
			get { return PhaseIsVisible; }
			set
			{
				if (value == PhaseIsVisible)
					return;

				NotifyModelChanging();

				PhaseIsVisible = value;
				RefreshAxisSystemManagersSeries();

				NotifyPhaseVisibilityChanged();
				NotifyModelChanged();
			}
		}

		/// <summary>
		/// Determines if the frequency component of data is visible or not.
		/// </summary>
		public bool FrequencyVisible
		{
			get { return FrequencyIsVisible; }
			set
			{
				if (value == FrequencyIsVisible)
					return;

				NotifyModelChanging();

				FrequencyIsVisible = value;
				RefreshAxisSystemManagersSeries();

				NotifyFrequencyVisibilityChanged();
				NotifyModelChanged();
			}
		}

		/// <summary>
		/// Determines the color mode for the plot.
		/// </summary>
		public ColorMode ColorMode
		{
			get { return m_colorMode; }
			set
			{
				if (value == m_colorMode)
					return;

				NotifyModelChanging();

				m_colorMode = value;
				NotifyColorModeChanged();
				NotifyModelChanged();
			}
		}

		/// <summary>
		/// Determines if the model should try to show alarm limits
		/// </summary>
		public bool TryShowAlarmLimits
		{
			get { return TryToShowAlarmLimits; }
			set
			{
				if (TryToShowAlarmLimits == value)
					return;

				TryToShowAlarmLimits = value;
				// ShowAlarmLimits is never set directly from the request; it is recomputed so the
				// other conditions in CanShowAlarmLimits still apply.
				ShowAlarmLimits = CanShowAlarmLimits();
			}
		}

		/// <summary>
		/// Determines if the alarm limits should be displayed or not
		/// </summary>
		/// <seealso cref="TryShowAlarmLimits"/>
		public bool ShowAlarmLimits
		{
			get { return m_showAlarmLimits; }
			set
			{
				if (value == m_showAlarmLimits)
					return;

				NotifyModelChanging();

				m_showAlarmLimits = value;

				NotifyShowAlarmLimitsChanged();
				NotifyModelChanged();
			}
		}

		#region ILiveDataValidityChecker implementation

		/// <summary>
		/// Gets the interval between each validity check.
		/// </summary>
		public TimeSpan CheckInterval
		{
			get { return m_liveDataValidityCheckInterval; }
		}

		/// <summary>
		/// Gets or sets the timeout to use when checking data validity.
		/// </summary>
		public TimeSpan ValidityTimeout
		{
			get { return m_validityTimeout; }
			set
			{
				// The value is pushed to the SingleData only on an actual change; SingleData
				// created later are not updated by this setter.
				if (m_validityTimeout != value)
				{
					m_validityTimeout = value;
					HandleValidityTimeoutChanged();
				}
			}
		}

		/// <summary>
		/// Checks the validity of the live data.
		/// Called by the LiveDataUpdateManager.
		/// </summary>
		public void CheckLiveDataValidity()
		{
			// Only Overlaid and Separated display modes are handled; any other mode throws.
			switch (DisplayMode)
			{
				case PlotDisplayMode.Overlaid:
					(OverlaidAxisSystemManager as AbstractLiveDataAxisSystemManager)?.CheckLiveDataValidity();
					break;
				case PlotDisplayMode.Separated:
					(SeparatedAxisSystemManager as AbstractLiveDataAxisSystemManager)?.CheckLiveDataValidity();
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		#endregion

		public DateTime? CurrentDisplayDateTime { get; private set; }

		/// <summary>
		/// Gets the factor of space taken by the series in the plot.
		/// </summary>
		protected override double SeriesRatio
		{
			get { return SERIES_RATIO; }
		}

		/// <summary>
		/// Creates a new instance of a SingleDataPlotModel.
		/// </summary>
		/// <param name="name">The name of the plot.</param>
		protected SingleDataPlotModel(string name)
			: base(name, DATA_COMMAND_QUEUE_CAPACITY)
		{
			// These go through the property setters, so the Notify and Handle calls run during
			// construction, before any derived-class fields are set.
			ApplySlowRollCompensation = GeneralPlotSettings.Instance.ApplySlowRollCompensation;
			// With 15 s validity and a 1 s CheckInterval, live data is flagged stale after about
			// 15 checks without an update.
			ValidityTimeout = TimeSpan.FromSeconds(15.0);

			// Overlaid is mapped to Off because the BaselineMode setter throws
			// NotSupportedException for Overlaid; the general setting may still hold that value.
			BaselineMode = GeneralPlotSettings.Instance.BaselineMode == BaselineMode.Overlaid ? BaselineMode.Off : GeneralPlotSettings.Instance.BaselineMode;
		}

		protected bool CanShowAlarmLimits()
		{
			// Alarm limits are shown only when requested, slow-roll compensation is off, and the
			// plot is not showing baseline deviation. A Deviation mode still allows limits when
			// the model does not support baseline, since each SingleData then gets
			// BaselineMode.Off.
			return TryShowAlarmLimits && !ApplySlowRollCompensation && (BaselineMode != BaselineMode.Deviation || !SupportsBaseline);
		}

		protected void HandleSupportsBaselineChanged()
		{
			// Baseline needs analysis-parameter support. If no split-mode descriptor is set, that
			// support alone is enough; otherwise the descriptor must also allow baseline.
			SupportsBaseline =
				SupportsAnalysisParameters &&
				(SplitModeDescriptor == null || SplitModeDescriptor.SupportBaseline);
		}

		protected override void HandleSupportAnalysisParametersChanged()
		{
			HandleSupportsBaselineChanged();
		}

		/// <summary>
		/// Handles changes in the slow roll compensation options.
		/// </summary>
		protected virtual void HandleApplySlowRollCompensationChanged()
		{
			ExecuteInBeginEndModification(() =>
			{
				AllSingleData.ForEach(b => b.ApplySlowRollCompensation = m_applySlowRollCompensation);
			});
		}

		/// <summary>
		/// Handles changes in the validity timeout.
		/// </summary>
		protected virtual void HandleValidityTimeoutChanged()
		{
			AllSingleData.ForEach(b => b.PlotMeasurement.ValidityTimeout = ValidityTimeout);
		}

		/// <summary>
		/// Handles changes in the baseline settings.
		/// </summary>
		protected virtual void HandleBaselineSettingsChanged()
		{
			ExecuteInBeginEndModification(() =>
			{
				// Each SingleData gets Off whenever the model lacks baseline support, whatever
				// m_baselineMode holds.
				AllSingleData.ForEach(singleData => singleData.BaselineMode =  SupportsBaseline ? m_baselineMode : BaselineMode.Off);
			});
		}

		protected override void HandleSetSpecificData(DateTime timestamp)
		{
			// The timestamp is stored before the measurements are updated and before the base
			// handler runs.
			CurrentDisplayDateTime = timestamp;

			ExecuteInBeginEndModification(() =>
			{
				AllSingleData.ForEach(singleData => singleData.PlotMeasurement.DisplaySpecificValue(timestamp));
			});

			base.HandleSetSpecificData(timestamp);
		}

		protected override void HandleDataSettingModeChanged()
		{
			// The measurements are updated inside one begin/end modification before the base class
			// reacts to the mode change.
			ExecuteInBeginEndModification(() => AllSingleData.ForEach(singleData => singleData.PlotMeasurement.DataSettingMode = DataSettingMode));
			base.HandleDataSettingModeChanged();
		}

		protected override void HandleIsLiveDataChanged()
		{
			// Measurements learn the live state first, then the base class handles the change.
			ExecuteInBeginEndModification(() => AllSingleData.ForEach(b => b.PlotMeasurement.IsLiveData = IsLiveData));

			base.HandleIsLiveDataChanged();
		}	

		/// <summary>
		/// Notifies for changes in the Amplitude Visible Status of the plot.
		/// </summary>
		protected void NotifyAmplitudeVisibilityChanged()
		{
			if (AmplitudeVisibilityChanged != null)
				AmplitudeVisibilityChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies for changes in the Phase Visible Status of the plot.
		/// </summary>
		protected void NotifyPhaseVisibilityChanged()
		{
			if (PhaseVisibilityChanged != null)
				PhaseVisibilityChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies for changes in the Frequency Visible Status of the plot.
		/// </summary>
		protected void NotifyFrequencyVisibilityChanged()
		{
			if (FrequencyVisibilityChanged != null)
				FrequencyVisibilityChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies for changes in the BaselineMode property.
		/// </summary>
		protected void NotifyBaselineModeChanged()
		{
			if (BaselineModeChanged != null)
				BaselineModeChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies for changes in the ApplySlowRollCompensation property.
		/// </summary>
		protected void NotifyApplySlowRollCompensationChanged()
		{
			if (ApplySlowRollCompensationChanged != null)
				ApplySlowRollCompensationChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies for changes in the SupportsBaseline property.
		/// </summary>
		protected void NotifySupportsBaselineChanged()
		{
			// The delegate is copied to a local so a handler removed between the null check and
			// the call cannot cause a null invocation.
			var ev = SupportsBaselineChanged;

			if (ev != null)
				ev(this, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies for changes in ShowLabels property.
		/// </summary>
		private void NotifyShowLabelsChanged()
		{
			if (ShowLabelsChanged != null)
				ShowLabelsChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies for changes in ShowAxisTitles property.
		/// </summary>
		private void NotifyShowAxisTitlesChanged()
		{
			if (ShowAxisTitlesChanged != null)
				ShowAxisTitlesChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies for changes in the color mode.
		/// </summary>
		private void NotifyColorModeChanged()
		{
			if (ColorModeChanged != null)
				ColorModeChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies for changes in the alarm limits of the plot.
		/// </summary>
		private void NotifyShowAlarmLimitsChanged()
		{
			if (ShowAlarmLimitsChanged != null)
				ShowAlarmLimitsChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Build a new error manager to use for the plot.
		/// </summary>
		/// <returns>A platform-dependant error manager.</returns>
		public override IPlotModelErrorManager CreateErrorManager()
		{
			return new SingleDataPlotModelErrorManager(this);
		}

		/// <summary>
		/// Determines whether or not the plot supports a specific data series
		/// used for configuration in the plot.
		/// </summary>
		public override bool IsSeriesSupported(ISeries series)
		{
			return series is IStaticDataSeries;
		}

		/// <summary>
		/// Determines whether the model supports a given data type or not.
		/// </summary>
		public override bool IsDataTypeSupported(DataType dataType)
		{
			return dataType == DataType.Scalar ||
				dataType == DataType.FrequencyLine ||
				dataType == DataType.Vector ||
				dataType == DataType.Phasor;
		}

		/// <summary>
		/// Dimension ranges and axis-dimension configuration do not apply to this plot type;
		/// callers must not use these members on it.
		/// </summary>
		public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
		{
			throw new NotSupportedException();
		}

		public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
		{
			throw new NotSupportedException();
		}

		public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
		{
			throw new NotSupportedException();
		}

		public override void SetDimensionTypeForAxis(AxisPositionGroup axisPositionGroup, SeriesDimensionType dimensionType)
		{
			throw new NotSupportedException();
		}

		public virtual bool TryGetChartPositionIndex(SeriesDimensionType seriesDimensionType, out int chartPositionIndex)
		{
			// Every dimension type maps to chart position 0 and the call always succeeds.
			chartPositionIndex = 0;

			return true;
		}

		public override void ReadXml(XmlReader reader)
		{
			// This is a do/while so the element the reader is already positioned on is examined
			// before the first Read. Attributes are written to backing fields, so no change events
			// fire while reading.
			do
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.LocalName.Equals(XML_ELEMENT_PLOT_MODEL))
					{
						var amplitudeVisibleAttribute = reader.GetAttribute(XML_ATTRIBUTE_AMPLITUDEVISIBLE);
						if (!string.IsNullOrEmpty(amplitudeVisibleAttribute))
							AmplitudeIsVisible = bool.Parse(amplitudeVisibleAttribute);

						var phaseVisibleAttribute = reader.GetAttribute(XML_ATTRIBUTE_PHASEVISIBLE);
						if (!string.IsNullOrEmpty(phaseVisibleAttribute))
							PhaseIsVisible = bool.Parse(phaseVisibleAttribute);

						var frequencyVisibleAttribute = reader.GetAttribute(XML_ATTRIBUTE_FREQUENCYVISIBLE);
						if (!string.IsNullOrEmpty(frequencyVisibleAttribute))
							FrequencyIsVisible = bool.Parse(frequencyVisibleAttribute);

						var colorModeAttribute = reader.GetAttribute(XML_ATTRIBUTE_COLORMODE);
						if (!string.IsNullOrEmpty(colorModeAttribute))
							m_colorMode = (ColorMode)Enum.Parse(typeof(ColorMode), colorModeAttribute);

						var baselineModeAttribute = reader.GetAttribute(XML_ATTRIBUTE_BASELINEMODE);
						// A stored Overlaid value is accepted here because the setter and its
						// NotSupportedException are bypassed.
						if (!string.IsNullOrEmpty(baselineModeAttribute))
							m_baselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), baselineModeAttribute);

						var applySlowRollCompensationAttribute = reader.GetAttribute(XML_ATTRIBUTE_APPLYSLOWROLLCOMPENSATION);
						if (!string.IsNullOrEmpty(applySlowRollCompensationAttribute))
							m_applySlowRollCompensation = bool.Parse(applySlowRollCompensationAttribute);

						var showLabelsAttribute = reader.GetAttribute(XML_ATTRIBUTE_SHOWLABELS);
						if (!string.IsNullOrEmpty(showLabelsAttribute))
							m_showLabels = bool.Parse(showLabelsAttribute);

						var showAxisTitlesAttribute = reader.GetAttribute(XML_ATTRIBUTE_SHOWAXISTITLES);
						if (!string.IsNullOrEmpty(showAxisTitlesAttribute))
							m_showAxisTitles = bool.Parse(showAxisTitlesAttribute);

						var tryShowAlarmLimitsAttribute = reader.GetAttribute(XML_ATTRIBUTE_TRYSHOWALARMLIMITS);
						if(!string.IsNullOrEmpty(tryShowAlarmLimitsAttribute))
							TryToShowAlarmLimits = bool.Parse(tryShowAlarmLimitsAttribute);

						var validityTimeoutAttribute = reader.GetAttribute(XML_ATTRIBUTE_VALIDITY_TIMEOUT);
						if (!string.IsNullOrEmpty(validityTimeoutAttribute))
							ValidityTimeout = TimeSpan.FromTicks(long.Parse(validityTimeoutAttribute));
					}
					else if (reader.LocalName.Equals(XML_ELEMENT_BASE))
					{
						// ReadSubtree limits base.ReadXml to the Base element. Disposing the
						// subreader leaves the outer reader on that element's end tag, so the loop
						// resumes after it.
						using (var subReader = reader.ReadSubtree())
						{
							// The first Read puts the subreader on the Base element and the second
							// on its first child, which is where base.ReadXml expects to start.
							subReader.Read(); // Read anchor.
							subReader.Read(); // Read start element.

							base.ReadXml(subReader);
						}
					}
				}
			} while (reader.Read());

			//Fix a non-unique bug after ReadXml
			AllAxisSystemElements.SelectMany(e => e.AxisSystems).ForEach(a => a.ResolveAxes());

			// This recompute runs after the loop because the flags it depends on were just loaded
			// into fields without any setter logic.
			ShowAlarmLimits = CanShowAlarmLimits();
			// Initialize comes last so it sees the settings restored above and the axes resolved
			// before it.
			Initialize();
		}

		public override void WriteXml(XmlWriter writer)
		{
			// The attribute names here must match those read in ReadXml. Base state is nested in
			// its own element, which ReadXml hands to base.ReadXml through a subtree reader.
			writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);

			writer.WriteAttributeString(XML_ATTRIBUTE_AMPLITUDEVISIBLE, AmplitudeVisible.ToString());
			writer.WriteAttributeString(XML_ATTRIBUTE_PHASEVISIBLE, PhaseVisible.ToString());
			writer.WriteAttributeString(XML_ATTRIBUTE_FREQUENCYVISIBLE, FrequencyVisible.ToString());

			writer.WriteAttributeString(XML_ATTRIBUTE_COLORMODE, ColorMode);
			writer.WriteAttributeString(XML_ATTRIBUTE_BASELINEMODE, BaselineMode);
			writer.WriteAttributeString(XML_ATTRIBUTE_APPLYSLOWROLLCOMPENSATION, ApplySlowRollCompensation);
			writer.WriteAttributeString(XML_ATTRIBUTE_SHOWLABELS, ShowLabels);
			writer.WriteAttributeString(XML_ATTRIBUTE_SHOWAXISTITLES, ShowAxisTitles);
			writer.WriteAttributeString(XML_ATTRIBUTE_TRYSHOWALARMLIMITS, TryShowAlarmLimits.ToString());
			// Ticks are written so that ReadXml can restore the value with long.Parse and
			// TimeSpan.FromTicks.
			writer.WriteAttributeString(XML_ATTRIBUTE_VALIDITY_TIMEOUT, ValidityTimeout.Ticks);
			
			writer.WriteStartElement(XML_ELEMENT_BASE);
			base.WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteEndElement();
		}
	}
}
