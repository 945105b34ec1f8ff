/*
 * Supplies one legend row for a bar plot: the value text, colour, timestamp, quality and severity
 * of a single indexed series. The constructor subscribes to global time range changes on the plot
 * view model and to colour, custom colour, baseline, slow-roll, phase and frequency changes on the
 * bar plot model, and Dispose removes the same handlers. The time range, baseline, slow-roll and
 * visibility events lead to NotifyAllPropertiesChanged, which recomputes the cached value text
 * through GetValue while updates are enabled and then lets the base class refresh the row.
 * GetValue also stores the current index and main severity level, which GetCurrentSpeedIndex and
 * MainSeverityLevel later return, so those values only change when a value refresh runs.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class BarPlotLegendItem : StandardPlotLegendItem
    {
        /// <summary>
        /// Column key whose cell shows the text cached by the last GetValue run, not a freshly
        /// computed one.
        /// </summary>
        public const string LEGENDITEMCOLUMNNAME_VALUE = "Value";
        
        /// <summary>
        /// Placed before each part that GetValueText appends after the amplitude text: phase,
        /// frequency, pole and angle.
        /// </summary>
        private const string DIMENSION_SEPARATOR = " | ";
        /// <summary>
        /// Pole text format: a pole value of 2 is written as P2.
        /// </summary>
        private const string POLE_NUMBER_FORMAT = "P{0}";

        private readonly ISeries1Index m_series;
        private readonly BarPlotModel m_plotModel;

        /// <summary>
        /// Results cached by the last GetValue run. m_currentIndex is a double because a cursor
        /// lookup can land between two points, giving a fractional index such as 4.5.
        /// </summary>
        private SeverityLevel m_mainSeverityLevel;
        private string m_value;
        private double m_currentIndex;

        /// <summary>
        /// Where the colour is kept depends on the model's colour mode: the series colour in
        /// alarm-level mode and the model's custom bar colour in custom mode. Series mode reads as
        /// transparent and ignores writes.
        /// </summary>
        public override Color Color
        {
            get
            {
                return GetColor();
            }
            set
            {
                SetColor(value);
            }
        }

        /// <summary>
        /// Only alarm-level mode lets the legend edit the colour. An unknown mode throws instead of
        /// falling back to a default.
        /// </summary>
        public override bool IsColorChangeSupported
        {
            get
            {
                switch (m_plotModel.ColorMode)
                {
                    case ColorMode.AlarmLevel:
                        return true;
                    case ColorMode.Series:
                    case ColorMode.Custom:
                        return false;
                    default:
                        throw new System.NotSupportedException($"Unknown color mode {m_plotModel.ColorMode}.");
                }
            }
        }

        public override SeverityLevel MainSeverityLevel
        {
            get
            {
                return m_mainSeverityLevel;
            }
        }

        public override DevExpress.XtraGrid.Columns.GridColumn MainSeverityLevelColumn
        {
            get
            {
                return PlotLegend.GetColumn(LEGENDITEMCOLUMNNAME_MAINSEVERITYLEVEL);
            }
        }

        /// <summary>
        /// The plot model is cast through object to BarPlotModel, so any other model type makes the
        /// cast throw. Handlers are attached before CheckErrors runs. Dispose must be called to
        /// detach them from the plot view model and the model.
        /// </summary>
        public BarPlotLegendItem(PlotLegend plotLegend, ISeries1Index series) :
            base(plotLegend, series)
        {
            m_series = series;
            m_plotModel = (BarPlotModel)(object)plotLegend.Plot.PlotViewModel.Model;

            RegisterPlotEvents();
            RegisterPlotModelEvents();

            CheckErrors();
        }

        /// <summary>
        /// Only the value and colour-rectangle columns are served, and any other column name
        /// throws. The value column returns the cached text, so it reflects the last refresh, not
        /// the current series state.
        /// </summary>
        public override object GetValueForColumn(string columnName)
        {
            switch (columnName)
            {
                case LEGENDITEMCOLUMNNAME_VALUE:
                    return m_value;
                case LEGENDITEMCOLUMNNAME_COLORRECT:
                    return base.GetValueForColumn(columnName);
                default:
                    throw new System.NotSupportedException("Column name not supported: " + columnName);
            }
        }

        #region EventHandling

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
            m_plotModel.ColorModeChanged += OnPlotModelColorModeChanged;
            m_plotModel.CustomBarColorChanged += OnPlotModelCustomBarColorChanged;
            m_plotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
            m_plotModel.ApplySlowRollCompensationChanged += OnPlotModelApplySlowRollCompensationChanged;
            m_plotModel.PhaseVisibilityChanged += OnPlotModelPhaseVisibilityChanged;
            m_plotModel.FrequencyVisibilityChanged += OnPlotModelFrequencyVisibilityChanged;
        }

        private void UnregisterPlotModelEvents()
        {
            m_plotModel.ColorModeChanged -= OnPlotModelColorModeChanged;
            m_plotModel.CustomBarColorChanged -= OnPlotModelCustomBarColorChanged;
            m_plotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
            m_plotModel.ApplySlowRollCompensationChanged -= OnPlotModelApplySlowRollCompensationChanged;
            m_plotModel.PhaseVisibilityChanged -= OnPlotModelPhaseVisibilityChanged;
            m_plotModel.FrequencyVisibilityChanged -= OnPlotModelFrequencyVisibilityChanged;
        }

        #endregion

        /// <summary>
        /// Detaches every handler that the constructor attached, model handlers first, before the
        /// base class disposes.
        /// </summary>
        public override void Dispose()
        {
            UnregisterPlotModelEvents();
            UnregisterPlotEvents();

            base.Dispose();
        }

        protected override string GetRotationSpeed()
        {
            // Bar legends always ask for rotation speed in revolutions per minute.
            return GetRotationSpeed(SystemUnitsProvider.Units.RevolutionPerMinute);
        }

        /// <summary>
        /// Builds the legend value text inside a series read operation, which the finally block
        /// releases even when a branch returns early or throws. An empty series gives the no-data
        /// text. LastValue mode uses the last point, for example index 9 for 10 points, always on a
        /// data point. SpecificValue mode looks up the global range's upper end in the time
        /// dimension, and the resulting index and mode drive both the severity and the text.
        /// </summary>
        private string GetValue()
        {
            m_series.BeginReadOperation();
            try
            {
                if (m_series.PointCount == 0)
                {
                    return Properties.Resources.PlotLegend_NoData;
                }
                else
                {
                    var plot = PlotLegend.Plot;

                    switch (m_plotModel.DataSettingMode)
                    {
                        case DataSettingMode.LastValue:
                            {
                                // Side effect: the cached index and severity are overwritten here
                                // and read later through GetCurrentSpeedIndex and
                                // MainSeverityLevel.
                                m_currentIndex = m_series.PointCount - 1;
                                m_mainSeverityLevel = GetSeverityLevel(m_series as IStaticDataSeries, IndexMode.OnDataPoint, m_currentIndex);
                                return GetValueText(m_currentIndex, IndexMode.OnDataPoint);
                            }
                        case DataSettingMode.SpecificValue:
                            {
                                var globalTimeRange = plot.PlotViewModel.GlobalTimeRange;

                                // With a missing or invalid global range the not-available text is
                                // returned, and the cached index and severity keep their previous
                                // values.
                                if (globalTimeRange != null && globalTimeRange.IsValidOrEmpty)
                                {
                                    // The range maximum acts as the cursor time and is converted
                                    // to UTC before the series lookup.
                                    var cursorTimeUtc = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(globalTimeRange.Max);
                                    var dimension = m_series[SeriesDimensionType.Time] as ISeriesDimensionDateTime;
                                    var indexMode = m_series.GetIndex(new CursorDataPointValues(dimension, cursorTimeUtc), out m_currentIndex);
                                    m_mainSeverityLevel = GetSeverityLevel(m_series as IStaticDataSeries, indexMode, m_currentIndex);
                                    var valueText = GetValueText(m_currentIndex, indexMode);

                                    // The wording depends on the lookup result: out of range gives
                                    // not-available, an exact point gives the plain text (empty if
                                    // it is null), and a position between points wraps the text in
                                    // the approximation prefix and the main-cursor indicator.
                                    switch (indexMode)
                                    {
                                        case IndexMode.OutOfRange:
                                            return Properties.Resources.PlotLegend_NotAvailable;
                                        case IndexMode.OnDataPoint:
                                            return valueText ?? "";
                                        case IndexMode.BetweenTwoPoints:
                                            return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_ApproxAbbreviation + valueText + global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.MainCursorIndicator;
                                        default:
                                            throw new System.NotSupportedException($"Unknown index mode {indexMode}.");
                                    }
                                }
                                else
                                {
                                    return Properties.Resources.PlotLegend_NotAvailable;
                                }
                            }
                        default:
                            throw new System.NotSupportedException($"Unknown data setting mode {m_plotModel.DataSettingMode}.");
                    }
                }
            }
            finally
            {
                m_series.EndReadOperation();
            }
        }

        /// <summary>
        /// A hidden item gets the main-cursor no-data text. Otherwise the amplitude text always
        /// comes first, and the optional parts follow, each preceded by the separator. A series
        /// without a float amplitude dimension yields an empty string, even when it has other
        /// dimensions.
        /// </summary>
        private string GetValueText(double index, IndexMode indexMode)
        {
            if (!Visible)
            {
                return Properties.Resources.PlotLegend_NoDataMainCursor;
            }

            // Deviation values are used only when the model both selects deviation and supports a
            // baseline. In every other case measured values are shown.
            var baselineMode = m_plotModel.BaselineMode.Equals(BaselineMode.Deviation)
                               && m_plotModel.SupportsBaseline
                                   ? ChartSeriesBaselineMode.Deviation
                                   : ChartSeriesBaselineMode.Measure;

            var baseDimension = m_series[m_plotModel.BaseDimensionType];

            var amplitudeDimension = m_series[SeriesDimensionType.Amplitude] as ISeriesDimensionFloat;

            if (amplitudeDimension == null)
            {
                return string.Empty;
            }

            var text = new System.Text.StringBuilder();
            text.Append(SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, amplitudeDimension, baseDimension, baselineMode, m_plotModel.ApplySlowRollCompensation));

            var phaseDimension = m_series[SeriesDimensionType.Phase] as ISeriesDimensionFloat;

            // Phase appears only when the series has it and the model makes it visible. It gets
            // the slow-roll flag and an explicit showUnit of true, whereas the frequency call
            // below passes neither argument.
            if (phaseDimension != null && m_plotModel.PhaseVisible)
            {
                text.Append(DIMENSION_SEPARATOR);
                var showUnit = true;
                text.Append(SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, phaseDimension, baseDimension, baselineMode, m_plotModel.ApplySlowRollCompensation, showUnit));
            }

            var frequencyDimension = m_series[SeriesDimensionType.Frequency] as ISeriesDimensionFloat;

            if (frequencyDimension != null && m_plotModel.FrequencyVisible)
            {
                text.Append(DIMENSION_SEPARATOR);
                text.Append(SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, frequencyDimension, baseDimension, baselineMode));
            }

            var poleDimension = m_series[SeriesDimensionType.Pole] as ISeriesDimensionFloat;

            // The pole is appended only when its value can be read at this index and HasDecimals
            // reports false for it.
            if (poleDimension != null &&
                m_series.GetValue(index, poleDimension, out float poleValue) &&
                !poleValue.HasDecimals())
            {
                text.Append(DIMENSION_SEPARATOR);
                text.Append(string.Format(POLE_NUMBER_FORMAT, poleValue));
            }

            var angleDimension = m_series[SeriesDimensionType.Angle] as ISeriesDimensionFloat;

            // Angle text is added only for an exact data point, never for an interpolated
            // position.
            if (angleDimension != null && indexMode == IndexMode.OnDataPoint)
            {
                text.Append(DIMENSION_SEPARATOR);
                text.Append(SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, angleDimension, baseDimension, baselineMode));
            }

            return text.ToString();
        }
        
        private Color GetColor()
        {
            switch (m_plotModel.ColorMode)
            {
                case ColorMode.AlarmLevel:
                    return m_series.Color;
                case ColorMode.Series:
                    return Color.Transparent;
                case ColorMode.Custom:
                    return m_plotModel.CustomBarColor;
                default:
                    throw new System.NotSupportedException($"Unknown color mode {m_plotModel.ColorMode}.");
            }
        }

        /// <summary>
        /// Stores the colour in the place that matches the current mode. It raises a property
        /// change afterwards in every mode, including series mode, where the colour is discarded.
        /// </summary>
        private void SetColor(Color color)
        {
            switch (m_plotModel.ColorMode)
            {
                case ColorMode.AlarmLevel:
                    m_series.Color = color;
                    break;
                case ColorMode.Series:
                    break;
                case ColorMode.Custom:
                    m_plotModel.CustomBarColor = color;
                    break;
                default:
                    throw new System.NotSupportedException($"Unknown color mode {m_plotModel.ColorMode}.");
            }

            NotifyPropertyChanged();
        }

        /// <summary>
        /// LastValue mode shows the end of the series time range. SpecificValue mode shows the
        /// whole global range as min–max text. A missing or invalid range gives an empty string,
        /// and an unknown mode throws.
        /// </summary>
        protected override string GetTimestamp()
        {
            var plot = PlotLegend.Plot;

            switch (m_plotModel.DataSettingMode)
            {
                case DataSettingMode.LastValue:
                    {
                        var timeRange = m_series.TimeRange;
                        if (timeRange == null || !timeRange.IsValidOrEmpty)
                        {
                            return string.Empty;
                        }

                        return timeRange.Max.GetDateTimeText();
                    }
                case DataSettingMode.SpecificValue:
                    {
                        var globalTimeRange = plot.PlotViewModel.GlobalTimeRange;
                        if (globalTimeRange == null || !globalTimeRange.IsValidOrEmpty)
                        {
                            return string.Empty;
                        }

                        return SeriesTextHelper.GetTimeRangeText(globalTimeRange.Min, globalTimeRange.Max);
                    }
                default:
                    throw new System.NotSupportedException($"Data setting mode {m_plotModel.DataSettingMode} unknown.");
            }
        }

        /// <summary>
        /// Bar legends show no main-cursor, delta-cursor or cursor-difference text.
        /// </summary>
        protected override string GetMainCursorInfo() { return string.Empty; }
        protected override string GetDeltaCursorInfo() { return string.Empty; }

        protected override string GetCursorDiffAmplitude() { return string.Empty; }
        protected override string GetCursorDiffBase() { return string.Empty; }

        /// <summary>
        /// Uses the same index selection as GetValue but recomputes it instead of reading
        /// m_currentIndex. An empty series, or a missing or invalid global range, reports Bad
        /// quality.
        /// </summary>
        protected override LantariaQuality GetQuality()
        {
            var plot = PlotLegend.Plot;

            switch (m_plotModel.DataSettingMode)
            {
                case DataSettingMode.LastValue:
                    {
                        var lastIndex = m_series.PointCount - 1;
                        if (lastIndex < 0)
                        {
                            return LantariaQuality.Bad;
                        }
                        return m_series.GetQuality(lastIndex);
                    }
                case DataSettingMode.SpecificValue:
                    {
                        var globalTimeRange = plot.PlotViewModel.GlobalTimeRange;

                        if (globalTimeRange != null && globalTimeRange.IsValidOrEmpty)
                        {
                            var cursorTimeUtc = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(globalTimeRange.Max);
                            var dataPointValues = new CursorDataPointValues(m_series[SeriesDimensionType.Time] as ISeriesDimensionDateTime, cursorTimeUtc);

                            var indexMode = m_series.GetIndex(dataPointValues, out double index);

                            return GetQuality(m_series, indexMode, index);
                        }
                        else
                        {
                            return LantariaQuality.Bad;
                        }
                    }
                default:
                    throw new System.NotSupportedException($"Data setting mode {m_plotModel.DataSettingMode} unknown.");
            }
        }

        /// <summary>
        /// Returns the index cached by the last GetValue run. It is 0 before any run and stays
        /// unchanged when a SpecificValue refresh finds no valid range.
        /// </summary>
        protected override double GetCurrentSpeedIndex()
        {
            return m_currentIndex;
        }

        /// <summary>
        /// The value text is refreshed only while updates are enabled. Otherwise the previous text
        /// stays, but the base notification still runs.
        /// </summary>
        protected override void NotifyAllPropertiesChanged()
        {
            if (UpdateEnabled)
            {
                m_value = GetValue();
            }

            base.NotifyAllPropertiesChanged();
        }

        #region EventHandler

        private void OnPlotGlobalTimeRangeChanged(object sender, EventArgs args)
        {
            NotifyAllPropertiesChanged();
        }

        private void OnPlotModelColorModeChanged(SingleDataPlotModel sender, EventArgs args)
        {
            NotifyPropertyChanged();
        }

        /// <summary>
        /// Custom colour changes concern this row only in custom mode, because the other modes take
        /// their colour from elsewhere.
        /// </summary>
        private void OnPlotModelCustomBarColorChanged(BarPlotModel sender, EventArgs args)
        {
            if (m_plotModel.ColorMode == ColorMode.Custom)
            {
                NotifyPropertyChanged();
            }
        }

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
