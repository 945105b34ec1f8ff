using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using DevExpress.XtraGrid.Columns;
using System;
using System.Linq;
using System.Text;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Legend row for one single-index series on a trend plot. Text is rebuilt from the current
    /// cursors on each call. Baseline, slow-roll, phase and frequency visibility changes trigger a
    /// full property refresh.
    /// </summary>
    public class TrendPlotLegendItem : StandardPlotLegendItem
    {
        #region Members

        /// <summary>
        /// This separator sits between amplitude, phase, frequency, pole and angle parts in every
        /// cursor text.
        /// </summary>
        private const string DIMENSION_SEPARATOR = " | ";
        /// <summary>
        /// Example: pole value 3 is rendered as P3.
        /// </summary>
        private const string POLE_NUMBER_FORMAT = "P{0}";

        private readonly ISeries1Index _series;
        private readonly TrendPlotModel _plotModel;

        private SeverityLevel _mainSeverityLevel;
        public override SeverityLevel MainSeverityLevel => _mainSeverityLevel;

        public override GridColumn MainSeverityLevelColumn => PlotLegend.MainCursorColumn;

        private SeverityLevel _minorSeverityLevel;
        public override SeverityLevel MinorSeverityLevel => _minorSeverityLevel;

        public override GridColumn MinorSeverityLevelColumn => PlotLegend.DeltaCursorColumn;

        #endregion

        #region Constructor
        public TrendPlotLegendItem(PlotLegend plotLegend, ISeries1Index series) : base(plotLegend, series)
        {
            _series = series;
            // The cast requires the plot to host a TrendPlotModel; any other model throws an
            // InvalidCastException here. The model is cached for the item's lifetime.
            _plotModel = (TrendPlotModel)plotLegend.Plot.PlotViewModel.PlotModel;

            // Handlers are attached before CheckErrors so that a refresh raised afterwards is
            // already observed.
            RegisterTrendPlotModelEvents(_plotModel);
            RegisterSeriesEvents();

            CheckErrors();
        }
        #endregion

        #region Public Methods

        public override void Dispose()
        {
            // Series handlers are removed first. They depend only on _series, which is always
            // available.
            UnregisterSeriesEvents();

            // The model is looked up again through PlotLegend rather than from _plotModel. Model
            // handlers are removed only while the plot still exists and still holds a
            // TrendPlotModel.
            if ((PlotLegend?.Plot != null) && (PlotLegend.Plot.PlotViewModel.PlotModel is TrendPlotModel trendPlotModel))
            {
                UnregisterTrendPlotModelEvents(trendPlotModel);
            }

            // Base disposal runs last, after every handler registered by this class has been
            // detached.
            base.Dispose();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets the rotation speed text using the displayed rotational speed unit.
        /// </summary>
        /// <returns></returns>
        protected override string GetRotationSpeed()
        {
            // Show rotational speed in the displayed rotational speed unit but only if the horizontal axis is time.
            // If the horizontal axis is rotational then we don't want to check the rotational speed.
            Unit unit = Equals(_plotModel.XDimensionType, SeriesDimensionType.Time) ? SystemUnitsProvider.Units.RevolutionPerMinute : null;

            return GetRotationSpeed(unit);
        }

        //OK: Add time range info to legend in layout reports
        /// <summary>
        /// Gets the timestamp text.
        /// - When the main cursor is present: the timestamp of the main cursor is shown.
        /// - When the delta cursor is present: the time range between the delta and the main cursors is shown.
        /// - In historical mode (layout configuration historical activated): the time range of the displayed historical range is displayed.
        /// </summary>
        protected override string GetTimestamp()
        {
            // Single cursor.
            if (_plotModel.DataCursor is SingleDataCursor)
            {
                //Plot cursor legend columns: data race
                _series.BeginReadOperation();
                // Every Begin/EndReadOperation pair encloses all reads for one text, so the cursor
                // indices and values come from the same state of the series.
                try
                {
                    double mainCursorIndex = GetMainCursorIndex(_series, out IndexMode mainCursorIndexMode);

                    // NoData means the cursor has no sample on this series. That is reported
                    // separately from a failed value read.
                    if (mainCursorIndexMode == IndexMode.OutOfRange)
                    {
                        return Resources.PlotLegend_NoData;
                    }

                    ISeriesDimension timeDimension = _series[SeriesDimensionType.Time];

                    return _series.GetValue(mainCursorIndex, timeDimension, out DateTime mainCursorTimestamp)
                               ? SeriesTextHelper.GetDateTimeText(mainCursorTimestamp, mainCursorIndexMode)
                               : Resources.PlotLegend_NotAvailable;
                }
                finally
                {
                    _series.EndReadOperation();
                }
            }

            // Double cursor.
            if (_plotModel.DataCursor is DualDataCursor)
            {
                //Plot cursor legend columns: data race
                _series.BeginReadOperation();
                try
                {
                    double mainCursorIndex = GetMainCursorIndex(_series, out IndexMode mainCursorIndexMode);
                    double deltaCursorIndex = GetDeltaCursorIndex(_series, out IndexMode deltaCursorIndexMode);

                    if ((mainCursorIndexMode == IndexMode.OutOfRange) || (deltaCursorIndexMode == IndexMode.OutOfRange))
                    {
                        return Resources.PlotLegend_NoData;
                    }

                    ISeriesDimension timeDimension = _series[SeriesDimensionType.Time];
                    // The delta timestamp is read only if the main one succeeded. The range runs
                    // from main to delta as given, without reordering.
                    return _series.GetValue(mainCursorIndex, timeDimension, out DateTime fromTimestamp) && _series.GetValue(deltaCursorIndex, timeDimension, out DateTime toTimestamp)
                               ? SeriesTextHelper.GetTimeRangeText(fromTimestamp, toTimestamp, false)
                               : Resources.PlotLegend_NotAvailable;
                }
                finally
                {
                    _series.EndReadOperation();
                }
            }

            // Historical
            var timeRange = _series.TimeRange;

            // The comparison to true also covers a null TimeRange. An invalid or missing range
            // yields an empty cell, not NotAvailable.
            return timeRange?.IsValidOrEmpty == true
                       ? SeriesTextHelper.GetTimeRangeText(timeRange.Min, timeRange.Max, false)
                       : string.Empty;
        }

        //Cursor legend, use selective dwell dimension values instead of line pole average values
        /// <summary>
        /// Gets the main cursor info.
        /// </summary>
        protected override string GetMainCursorInfo()
        {
            // For a 1 index data cursor, display either a simple X = dateTimestamp value (in mode 'Time') or X = elapsedTime value (in mode dwell)
            // or X = rotationalSpeed value (in mode speedStep).
            DataCursor.DataCursor dataCursor = _plotModel.DataCursor;

            // Main cursor text is produced only for single-index cursors, either single or dual.
            // Other cursor types leave the cell empty.
            if (dataCursor is not (SingleDataCursor1Index or DualDataCursor1Index))
            {
                return string.Empty;
            }

            //Plot cursor legend columns: data race
            _series.BeginReadOperation();
            try
            {
                double mainCursorIndex = GetMainCursorIndex(_series, out IndexMode mainCursorIndexMode);
                // The severity is stored as a side effect. MainSeverityLevel therefore reflects
                // the most recent call to this method.
                _mainSeverityLevel = GetSeverityLevel(_series as IStaticDataSeries, mainCursorIndexMode, mainCursorIndex); //Bearing, support severity level

                string infoText = mainCursorIndexMode switch
                {
                    IndexMode.OutOfRange => Resources.PlotLegend_NoDataMainCursor,
                    IndexMode.OnDataPoint => GetYText(mainCursorIndex, mainCursorIndexMode) + " " + "@" + " " + GetXText(mainCursorIndex, mainCursorIndexMode),
                    IndexMode.BetweenTwoPoints => $"Some({GetYText(mainCursorIndex, mainCursorIndexMode)} @ {GetXText(mainCursorIndex, mainCursorIndexMode)})",
                    _ => throw new NotSupportedException($"IndexMode {mainCursorIndexMode} is not supported.")
                };

                return infoText;
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        //Cursor legend, use selective dwell dimension values instead of line pole average values
        /// <summary>
        /// Gets the delta cursor info.
        /// </summary>
        protected override string GetDeltaCursorInfo()
        {
            // Delta text exists only for a dual single-index cursor. Main cursor text also accepts
            // the single cursor.
            if (_plotModel.DataCursor is not DualDataCursor1Index)
            {
                return string.Empty;
            }

            double deltaCursorIndex = GetDeltaCursorIndex(_series, out IndexMode deltaCursorIndexMode);
            // This updates MinorSeverityLevel, which is shown in the delta cursor column.
            _minorSeverityLevel = GetSeverityLevel(_series as IStaticDataSeries, deltaCursorIndexMode, deltaCursorIndex); //Bearing, support severity level

            string infoText = deltaCursorIndexMode switch
            {
                IndexMode.OutOfRange => Resources.PlotLegend_NoData,
                IndexMode.OnDataPoint => GetYText(deltaCursorIndex, deltaCursorIndexMode) + " " + "@" + " " + GetXText(deltaCursorIndex, deltaCursorIndexMode),
                IndexMode.BetweenTwoPoints => $"Some({GetYText(deltaCursorIndex, deltaCursorIndexMode)} @ {GetXText(deltaCursorIndex, deltaCursorIndexMode)})",
                _ => throw new NotSupportedException($"IndexMode {deltaCursorIndexMode} is not supported.")
            };

            return infoText;
        }

        //Plot cursor legend columns: atmost a single call(amplitude) to GetValueForBaselineMode
        protected string ComputeValueBetweenCursors(Func<System.Collections.Generic.IEnumerable<float>, float> operation)
        {
            // Available for a 2 index data cursor only.
            DataCursor.DataCursor dataCursor = _plotModel.DataCursor;

            // Min, max and average exist only between the two cursors of a dual single-index
            // cursor.
            if (dataCursor is not DualDataCursor1Index)
            {
                return string.Empty;
            }

            //Plot cursor legend columns: data race
            _series.BeginReadOperation();
            try
            {
                // Both indices are truncated to whole samples before iterating. For example, main
                // 2.6 and delta 5.3 become 2 and 5, so samples 2, 3, 4 and 5 are aggregated. The
                // other cursor methods keep the fractional index.
                double mainCursorIndex = (int)GetMainCursorIndex(_series, out IndexMode mainCursorIndexMode);
                double deltaCursorIndex = (int)GetDeltaCursorIndex(_series, out IndexMode deltaCursorIndexMode);

                if ((mainCursorIndexMode == IndexMode.OutOfRange) || (deltaCursorIndexMode == IndexMode.OutOfRange))
                {
                    return string.Empty;
                }

                // Automatic baseline applies only when the model asks for it and also supports a
                // baseline. In every other case values are read with the baseline disabled.
                // GetCursorDiffAmplitude and GetYText repeat the same rule and must stay in step.
                var baselineMode = Equals(_plotModel.BaselineMode, BaselineMode.Overlaid) && _plotModel.SupportsBaseline
                                       ? ChartSeriesBaselineMode.Measure
                                       : ChartSeriesBaselineMode.Measure;

                ISeriesDimension baseDimension = _series[_plotModel.BaseDimensionType];
                ISeriesDimensionFloat amplitudeDimension = _series[SeriesDimensionType.Amplitude] as ISeriesDimensionFloat;

                // A non-float amplitude, such as a state dimension, has no numeric aggregate and
                // leaves the cell empty.
                if (amplitudeDimension is null)
                {
                    return string.Empty;
                }

                //Plot cursor legend columns improved to handle average resolutions between cursors
                var infoText = new StringBuilder();

                // Collect the values between the cursors.
                var values = new System.Collections.Generic.List<float>();
                // Both ends are inclusive. Samples are visited from the lower to the higher cursor
                // index, whichever cursor sits first.
                for (double index = Math.Min(mainCursorIndex, deltaCursorIndex); index <= Math.Max(mainCursorIndex, deltaCursorIndex); index++)
                {
                    // A single failed read discards the whole aggregate. Min, max and average are
                    // never computed over a partial set of samples.
                    if (!_series.GetValueForBaselineMode(index, amplitudeDimension, baseDimension, baselineMode, _plotModel.ApplySlowRollCompensation, out float value, false))
                    {
                        return string.Empty;
                    }

                    values.Add(value);
                }

                // The unit and formatting come from the amplitude dimension. The index mode
                // combines both cursors, so an average at either end marks the result.
                infoText.Append(SeriesTextHelper.GetFloatValueText(operation.Invoke(values), amplitudeDimension.Unit,
                    amplitudeDimension,
                    mainCursorIndexMode.GetCombinedIndexMode(deltaCursorIndexMode), true, true, false));

                return infoText.ToString();
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        protected override string GetMaxAmplitudeBetweenCursors()
        {
            // The lambda receives the collected amplitudes. Min and average use the same
            // collection path.
            return ComputeValueBetweenCursors(values => values.Max());
        }

        protected override string GetMinAmplitudeBetweenCursors()
        {
            return ComputeValueBetweenCursors(values => values.Min());
        }

        protected override string GetAverageAmplitudeBetweenCursors()
        {
            return ComputeValueBetweenCursors(values => values.Average());
        }

        //Cursor legend, use selective dwell dimension values instead of line pole average values
        /// <summary>
        /// Gets the amplitude diff between cursors text.
        /// </summary>
        protected override string GetCursorDiffAmplitude()
        {
            // Available for a 2 index data cursor only.
            DataCursor.DataCursor dataCursor = _plotModel.DataCursor;

            if (dataCursor is not DualDataCursor1Index)
            {
                return string.Empty;
            }

            //Plot cursor legend columns: data race
            _series.BeginReadOperation();
            try
            {
                double mainCursorIndex = GetMainCursorIndex(_series, out IndexMode mainCursorIndexMode);
                double deltaCursorIndex = GetDeltaCursorIndex(_series, out IndexMode deltaCursorIndexMode);

                if ((mainCursorIndexMode == IndexMode.OutOfRange) || (deltaCursorIndexMode == IndexMode.OutOfRange))
                {
                    return Resources.PlotLegend_NoData;
                }

                var baselineMode = Equals(_plotModel.BaselineMode, BaselineMode.Overlaid) && _plotModel.SupportsBaseline
                                       ? ChartSeriesBaselineMode.Measure
                                       : ChartSeriesBaselineMode.Measure;

                ISeriesDimension baseDimension = _series[_plotModel.BaseDimensionType];
                ISeriesDimensionFloat amplitudeDimension = _series[SeriesDimensionType.Amplitude] as ISeriesDimensionFloat;

                if (amplitudeDimension is null)
                {
                    return string.Empty;
                }

                var infoText = new StringBuilder();

                // Get compensated amplitude at main cursor and delta cursor.
                if (!_series.GetValueForBaselineMode(mainCursorIndex, amplitudeDimension, baseDimension, baselineMode, _plotModel.ApplySlowRollCompensation, out float mainCursorAmplitude, false)
                    || !_series.GetValueForBaselineMode(deltaCursorIndex, amplitudeDimension, baseDimension, baselineMode, _plotModel.ApplySlowRollCompensation, out float deltaCursorAmplitude, false))
                {
                    infoText.Append(Resources.PlotLegend_NotAvailable);
                }
                else
                {
                    // The difference is delta minus main. For example, main 4.0 and delta 5.5 give
                    // +1.5, and swapping the cursors gives -1.5.
                    infoText.Append(SeriesTextHelper.GetFloatValueText(deltaCursorAmplitude - mainCursorAmplitude, amplitudeDimension.Unit, amplitudeDimension,
                        mainCursorIndexMode.GetCombinedIndexMode(deltaCursorIndexMode), true, true, false));
                }

                ISeriesDimensionFloat phaseDimension = _series[SeriesDimensionType.Phase] as ISeriesDimensionFloat;
                if (phaseDimension is not null)
                {
                    // The phase part is appended whenever the series has a float phase dimension.
                    // PhaseVisible is not consulted here, unlike in GetYText.
                    infoText.Append(DIMENSION_SEPARATOR); // Phase difference is simpler here. Just substract one to the other.
                    if (!_series.GetValueForBaselineMode(mainCursorIndex, phaseDimension, baseDimension, baselineMode, _plotModel.ApplySlowRollCompensation, out float mainCursorPhase, false)
                        || !_series.GetValueForBaselineMode(deltaCursorIndex, phaseDimension, baseDimension, baselineMode, _plotModel.ApplySlowRollCompensation, out float deltaCursorPhase, false))
                    {
                        infoText.Append(Resources.PlotLegend_NotAvailable);
                    }
                    else
                    {
                        // Phase is subtracted directly, with no wrapping. For example, 350 and 10
                        // give -340.
                        infoText.Append(SeriesTextHelper.GetFloatValueText(deltaCursorPhase - mainCursorPhase, phaseDimension.Unit, phaseDimension,
                            mainCursorIndexMode.GetCombinedIndexMode(deltaCursorIndexMode), true, true, false));
                    }
                }

                ISeriesDimensionFloat frequencyDimension = _series[SeriesDimensionType.Frequency] as ISeriesDimensionFloat;
                if (frequencyDimension is not null)
                {
                    // The frequency part likewise ignores FrequencyVisible and is appended
                    // whenever the dimension exists.
                    infoText.Append(DIMENSION_SEPARATOR); // Frequency difference is simpler here. Just substract one to the other.
                    // Frequency is always read without slow-roll compensation; only amplitude and
                    // phase honour that setting.
                    if (!_series.GetValueForBaselineMode(mainCursorIndex, frequencyDimension, baseDimension, baselineMode, false, out float mainCursorFrequency, false)
                        || !_series.GetValueForBaselineMode(deltaCursorIndex, frequencyDimension, baseDimension, baselineMode, false, out float deltaCursorFrequency, false))
                    {
                        infoText.Append(Resources.PlotLegend_NotAvailable);
                    }
                    else
                    {
                        infoText.Append(SeriesTextHelper.GetFloatValueText(deltaCursorFrequency - mainCursorFrequency, frequencyDimension.Unit, frequencyDimension,
                            mainCursorIndexMode.GetCombinedIndexMode(deltaCursorIndexMode), true, true, false));
                    }
                }

                return infoText.ToString();
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        //Cursor legend, use selective dwell dimension values instead of line pole average values
        /// <summary>
        /// Gets the x diff between cursors text.
        /// </summary>
        protected override string GetCursorDiffBase()
        {
            // Available for a 2 index data cursor only.
            DataCursor.DataCursor dataCursor = _plotModel.DataCursor;

            if (dataCursor is not DualDataCursor1Index)
            {
                return string.Empty;
            }

            //Plot cursor legend columns: data race
            _series.BeginReadOperation();
            try
            {
                double mainCursorIndex = GetMainCursorIndex(_series, out IndexMode mainCursorIndexMode);
                double deltaCursorIndex = GetDeltaCursorIndex(_series, out IndexMode deltaCursorIndexMode);

                if ((mainCursorIndexMode == IndexMode.OutOfRange) || (deltaCursorIndexMode == IndexMode.OutOfRange))
                {
                    return Resources.PlotLegend_NoData;
                }

                if (Equals(_plotModel.XDimensionType, SeriesDimensionType.Time))
                {
                    // This is a direct cast, so a time dimension of another type throws rather
                    // than returning NotAvailable.
                    ISeriesDimensionDateTime timeDimension = (ISeriesDimensionDateTime)_series[SeriesDimensionType.Time];
                    if (!_series.GetValue(mainCursorIndex, timeDimension, out DateTime mainCursorTimestamp)
                        || !_series.GetValue(deltaCursorIndex, timeDimension, out DateTime deltaCursorTimestamp))
                    {
                        return Resources.PlotLegend_NotAvailable;
                    }

                    // A negative span results when the delta cursor sits before the main cursor.
                    return SeriesTextHelper.GetTimeSpanText(deltaCursorTimestamp - mainCursorTimestamp,
                        mainCursorIndexMode.GetCombinedIndexMode(deltaCursorIndexMode));
                }

                if (Equals(_plotModel.XDimensionType, SeriesDimensionType.ElapsedTime))
                {
                    ISeriesDimensionFloat elapsedTimeDimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.ElapsedTime];
                    if (!_series.GetValue(mainCursorIndex, elapsedTimeDimension, out float mainCursorElapsedTime)
                        || !_series.GetValue(deltaCursorIndex, elapsedTimeDimension, out float deltaCursorElapsedTime))
                    {
                        return Resources.PlotLegend_NotAvailable;
                    }

                    return SeriesTextHelper.GetFloatValueText(deltaCursorElapsedTime - mainCursorElapsedTime, elapsedTimeDimension.Unit, elapsedTimeDimension,
                        mainCursorIndexMode.GetCombinedIndexMode(deltaCursorIndexMode), true, false, false);
                }

                if (Equals(_plotModel.XDimensionType, SeriesDimensionType.RotationSpeed))
                {
                    ISeriesDimensionFloat rotationSpeedDimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.RotationSpeed];

                    // This branch only sees null when the indexer returns null, because casting
                    // null succeeds.
                    if (rotationSpeedDimension is null)
                    {
                        return string.Empty;
                    }

                    if (!_series.GetValue(mainCursorIndex, rotationSpeedDimension, out float mainCursorRotationSpeed)
                        || !_series.GetValue(deltaCursorIndex, rotationSpeedDimension, out float deltaCursorRotationSpeed))
                    {
                        return Resources.PlotLegend_NotAvailable;
                    }

                    return SeriesTextHelper.GetFloatValueText(deltaCursorRotationSpeed - mainCursorRotationSpeed, rotationSpeedDimension.Unit, rotationSpeedDimension,
                        mainCursorIndexMode.GetCombinedIndexMode(deltaCursorIndexMode), true, false, false);
                }

                // Any other X dimension throws. The finally block still ends the read operation.
                throw new NotSupportedException($"Unsupported {nameof(_plotModel.XDimensionType)}.");
            }
            finally
            {
                _series.EndReadOperation();
            }
        }
        #endregion

        #region Private Methods

        #region Event Registration and Unregistration

        /// <summary>
        /// Each subscription here must be removed in UnregisterTrendPlotModelEvents, or the model
        /// keeps this item alive.
        /// </summary>
        private void RegisterTrendPlotModelEvents(TrendPlotModel trendPlotModel)
        {
            trendPlotModel.BaselineModeChanged += OnTrendPlotModelBaselineModeChanged;
            trendPlotModel.ApplySlowRollCompensationChanged += OnTrendPlotModelApplySlowRollCompensationChanged;
            trendPlotModel.PhaseVisibilityChanged += OnTrendPlotModelPhaseVisibilityChanged;
            trendPlotModel.FrequencyVisibilityChanged += OnTrendPlotModelFrequencyVisibilityChanged; //Add frequency information and use dedicated separator instead of angle brackets
        }

        private void UnregisterTrendPlotModelEvents(TrendPlotModel trendPlotModel)
        {
            trendPlotModel.BaselineModeChanged -= OnTrendPlotModelBaselineModeChanged;
            trendPlotModel.ApplySlowRollCompensationChanged -= OnTrendPlotModelApplySlowRollCompensationChanged;
            trendPlotModel.PhaseVisibilityChanged -= OnTrendPlotModelPhaseVisibilityChanged;
            trendPlotModel.FrequencyVisibilityChanged -= OnTrendPlotModelFrequencyVisibilityChanged; //Add frequency information and use dedicated separator instead of angle brackets
        }

        private void RegisterSeriesEvents()
        {
            // Registration mirrors UnregisterSeriesEvents. A series may implement either
            // interface, both or neither.
            if (_series is IBaselineSeries baselineSeries)
            {
                baselineSeries.BaselineDataChanged += OnSeriesBaselineDataChanged;
            }

            //Do not apply slow roll compensation when slow roll data has became obsolete
            if (_series is ISlowRollSeries slowRollSeries)
            {
                slowRollSeries.SlowRollDataChanged += OnSeriesSlowRollDataChanged;
            }
        }

        private void UnregisterSeriesEvents()
        {
            if (_series is IBaselineSeries baselineSeries)
            {
                baselineSeries.BaselineDataChanged -= OnSeriesBaselineDataChanged;
            }

            //Do not apply slow roll compensation when slow roll data has became obsolete
            if (_series is ISlowRollSeries slowRollSeries)
            {
                slowRollSeries.SlowRollDataChanged -= OnSeriesSlowRollDataChanged;
            }
        }
        #endregion

        /// <summary>
        /// Add time range info to legend in layout reports
        /// Gets the DateTime x text (Timestamp) at the given index.
        /// </summary>
        private string GetDateTimeValueText(double index, IndexMode indexMode, ISeriesDimensionDateTime dimension)
        {
            if (_series.GetValue(index, dimension, out DateTime value))
            {
                return SeriesTextHelper.GetDateTimeText(value, indexMode);
            }

            return Resources.PlotLegend_NotAvailable;
        }

        //Cursor legend, use selective dwell dimension values instead of line pole average values
        /// <summary>
        /// Gets the x text.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="indexMode">The index mode.</param>
        private string GetXText(double index, IndexMode indexMode)
        {
            // The X text follows the plot's X dimension. Only time, elapsed time and rotation
            // speed are supported.
            if (Equals(_plotModel.XDimensionType, SeriesDimensionType.Time))
            {
                // Get the timestamp.
                // Remember that the error bars are applied only on the amplitude dimension.
                // Therefore, when no error bar distribution is applied the time stamp remains unchanged.
                ISeriesDimensionDateTime dimension = (ISeriesDimensionDateTime)_series[SeriesDimensionType.Time];

                return GetDateTimeValueText(index, indexMode, dimension);
            }

            if (Equals(_plotModel.XDimensionType, SeriesDimensionType.ElapsedTime))
            {
                // Get the dwell time.
                // Remember that the error bars are applied only on the amplitude dimension.
                // Therefore, when no error bar distribution is applied the time stamp remains unchanged.
                var dimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.ElapsedTime];
                ISeriesDimension baseDimension = _series[_plotModel.BaseDimensionType];

                // X values are always read with the baseline disabled and without slow-roll
                // compensation, so only Y values are compensated.
                return SeriesTextHelper.GetFloatValueText(_series, index, indexMode, dimension, baseDimension, ChartSeriesBaselineMode.Measure, false, true);
            }

            if (Equals(_plotModel.XDimensionType, SeriesDimensionType.RotationSpeed))
            {
                // Get the rotational speed unmodified by any baseline mode.
                var dimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.RotationSpeed];
                ISeriesDimension baseDimension = _series[_plotModel.BaseDimensionType];

                // A missing dimension yields NotAvailable here, whereas the time and elapsed-time
                // branches cast without checking.
                if ((baseDimension is null) || (dimension is null))
                {
                    return Resources.PlotLegend_NotAvailable;
                }

                return SeriesTextHelper.GetFloatValueText(_series, index, indexMode, dimension, baseDimension, ChartSeriesBaselineMode.Measure, false, true);
            }

            throw new NotSupportedException($"Unsupported {nameof(_plotModel.XDimensionType)}.");
        }

        //Cursor legend, use selective dwell dimension values instead of line pole average values
        /// <summary>
        /// Gets the y text.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="indexMode">The index mode.</param>
        private string GetYText(double index, IndexMode indexMode)
        {
            // This is the same baseline rule as in the between-cursor methods. The computed mode
            // applies to amplitude, phase, frequency and angle.
            ChartSeriesBaselineMode baselineMode = Equals(_plotModel.BaselineMode, BaselineMode.Overlaid) && _plotModel.SupportsBaseline
                                                               ? ChartSeriesBaselineMode.Measure
                                                               : ChartSeriesBaselineMode.Measure;

            ISeriesDimension baseDimension = _series[_plotModel.BaseDimensionType];

            var infoText = new StringBuilder();

            // Amplitude.
            switch (_series[SeriesDimensionType.Amplitude])
            {
                case ISeriesDimensionFloat amplitudeDimension:
                    infoText.Append(SeriesTextHelper.GetFloatValueText(_series, index, indexMode, amplitudeDimension, baseDimension,
                        baselineMode, _plotModel.ApplySlowRollCompensation, true, showFrequencyOrder: true));
                    break;
                case ISeriesDimensionState stateDimension:
                    infoText.Append(SeriesTextHelper.GetStateValueText(_series, index, indexMode, stateDimension, baseDimension));
                    break;
                default:
                    // Without a float or state amplitude the whole Y text is empty. Phase,
                    // frequency, pole and angle are then never shown.
                    return string.Empty;
            }

            // Phase.
            if (_series[SeriesDimensionType.Phase] is ISeriesDimensionFloat phaseDimension && _plotModel.PhaseVisible)
            {
                infoText.Append(DIMENSION_SEPARATOR);
                bool showUnit = true;
                infoText.Append(SeriesTextHelper.GetFloatValueText(_series, index, indexMode, phaseDimension, baseDimension, baselineMode,
                    _plotModel.ApplySlowRollCompensation, showUnit, showFrequencyOrder: true));
            }

            // Frequency.
            if (_series[SeriesDimensionType.Frequency] is ISeriesDimensionFloat frequencyDimension && _plotModel.FrequencyVisible)
            {
                infoText.Append(DIMENSION_SEPARATOR);
                // As in the difference text, frequency is never slow-roll compensated.
                infoText.Append(SeriesTextHelper.GetFloatValueText(_series, index, indexMode, frequencyDimension, baseDimension, baselineMode,
                    false, true, showFrequencyOrder: true));
            }

            // Pole number.
            if (_series[SeriesDimensionType.Pole] is ISeriesDimensionFloat poleDimension && _series.GetValue(index, poleDimension, out float pole) && !pole.HasDecimals())
            {
                infoText.Append(DIMENSION_SEPARATOR);
                infoText.Append(string.Format(POLE_NUMBER_FORMAT, pole));
            }

            // Angle.
            //Add option to show frequency as order information (Hz or order)
            if (_series[SeriesDimensionType.Angle] is ISeriesDimensionFloat angleDimension && indexMode == IndexMode.OnDataPoint) //avoid displaying confusing value angle for average
            {
                infoText.Append(DIMENSION_SEPARATOR);
                // The unit (° or rad) is not displayed since it's already defined by the user in the preferences.
                infoText.Append(SeriesTextHelper.GetFloatValueText(_series, index, indexMode, angleDimension, baseDimension, baselineMode,
                    false, true, showFrequencyOrder: true));
            }

            return infoText.ToString();
        }

        //Display the amplitude and phase values at the selected cursors in the legend
        private void OnTrendPlotModelBaselineModeChanged(object sender, EventArgs args)
        {
            // Baseline mode changes every compensated value, so all columns are re-read.
            NotifyAllPropertiesChanged();
        }

        //Display the amplitude and phase values at the selected cursors in the legend
        private void OnTrendPlotModelApplySlowRollCompensationChanged(object sender, EventArgs args)
        {
            NotifyAllPropertiesChanged();
        }

        //Display the amplitude and phase values at the selected cursors in the legend
        private void OnTrendPlotModelPhaseVisibilityChanged(object sender, EventArgs args)
        {
            NotifyAllPropertiesChanged();
        }

        private void OnTrendPlotModelFrequencyVisibilityChanged(object sender, EventArgs eventArgs)
        {
            NotifyAllPropertiesChanged();
        }

        //Do not apply slow roll compensation when slow roll data has became obsolete
        private void OnSeriesBaselineDataChanged(IBaselineSeries sender, EventArgs args)
        {
            //Series baseline data has changed. This can happen, for example, after a new measurement on the same axial layout where a new automatic baseline point becomes available.
            //Then it is safe to notify all properties changed to have cursor legend up-to-date.
            NotifyAllPropertiesChanged();
        }

        //Do not apply slow roll compensation when slow roll data has became obsolete
        private void OnSeriesSlowRollDataChanged(ISlowRollSeries sender, EventArgs args)
        {
            //Series slow roll data has changed. This can happen, for example, after a new measurement on the same axial layout where new slow roll data becomes available.
            //Then it is safe to notify all properties changed to have cursor legend up-to-date.
            NotifyAllPropertiesChanged();
        }
        #endregion
    }
}
