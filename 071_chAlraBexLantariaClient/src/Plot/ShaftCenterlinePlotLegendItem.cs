/*
 * Supplies the legend row for a shaft centerline series. It adds four extra columns: the
 * horizontal and vertical DC gap reference, the eccentricity ratio and the attitude angle. Cursor
 * readouts are formatted as "vertical gap @ horizontal gap". The constructor subscribes to
 * baseline-mode changes on the plot model and to DC gap reference changes on the series, and
 * Dispose removes both handlers. Either event runs NotifyAllPropertiesChanged, which recomputes
 * the four cached column strings before the base class notifies, so GetValueForColumn only returns
 * stored text. Eccentricity and attitude angle both measure the main cursor's point against a
 * bearing centre derived from the bearing clearance and the plot origin.
 */
namespace ch.AlraBex.Lantaria.Client.Plot {
    using System;
    using System.Globalization;
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
    using ch.AlraBex.Lantaria.Client.Plot.Properties;
    using ch.AlraBex.Lantaria.Client.Series;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;




    /// <summary>
    /// Standard plot legend item with additional specific properties for <see cref="ShaftCenterlineSeries" />.
    /// </summary>
    public class ShaftCenterlinePlotLegendItem : StandardPlotLegendItem {
        /// <summary>
        /// Specifies the column name that belongs to the <see cref="XGap" /> property.
        /// </summary>
        public const string LEGENDITEMCOLUMNNAME_XGAP = "X gap ref";

        /// <summary>
        /// Specifies the column name that belongs to the <see cref="YGap" /> property.
        /// </summary>
        public const string LEGENDITEMCOLUMNNAME_YGAP = "Y gap ref";

        /// <summary>
        /// Specifies the column name that belongs to the <see cref="ShaftCenterlinePlotLegendItem.EccentricityRatio" />
        /// property.
        /// </summary>
        public const string LEGENDITEMCOLUMNNAME_ECC_RATIO = "Ecc ratio";

        /// <summary>
        /// Specifies the column name that belongs to the <see cref="ShaftCenterlinePlotLegendItem.AttitudeAngle" />
        /// property.
        /// </summary>
        public const string LEGENDITEMCOLUMNNAME_ATT_ANGLE = "Att angle";

        /// <summary>
        /// Typed copies of the constructor's series and of the legend's plot model, kept so that
        /// every later read avoids casting again.
        /// </summary>
        private readonly ShaftCenterlineSeries m_series;
        private readonly ShaftCenterlinePlotModel m_plotModel;

        /// <summary>
        /// Cached column texts. They stay null until NotifyAllPropertiesChanged runs with
        /// UpdateEnabled true, and GetValueForColumn returns them exactly as stored.
        /// </summary>
        private string m_xGap;
        private string m_yGap;
        private string m_eccentricityRatio;
        private string m_attitudeAngle;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShaftCenterlinePlotLegendItem" /> class.
        /// </summary>
        /// <param name="plotLegend">The <see cref="PlotLegend" /> this item belongs to.</param>
        /// <param name="series">The <see cref="ISeries1Index" /> of the legend item.</param>
        public ShaftCenterlinePlotLegendItem(PlotLegend plotLegend, ISeries1Index series)
            : base(plotLegend, series) {
            // The type is tested before the cast, so a wrong series raises an ArgumentException
            // with the localized message rather than an InvalidCastException.
            if (!(series is ShaftCenterlineSeries)) {
                throw new ArgumentException(Resources.PlotLegendItem_WrongSeriesSpecified);
            }

            m_series = (ShaftCenterlineSeries)series;
            // This cast is unchecked, so the legend's plot model must be a
            // ShaftCenterlinePlotModel or construction fails here.
            m_plotModel = (ShaftCenterlinePlotModel)plotLegend.Plot.PlotViewModel.PlotModel;

            RegisterShaftCenterlinePlotModelEvents(m_plotModel);
            RegisterSeriesEvents();

            CheckErrors();
        }

        /// <inheritdoc />
        public override object GetValueForColumn(string columnName) {
            // Column names are matched by exact, case-sensitive string equality against the four
            // constants; any other name reaches the throw below.
            if (columnName == LEGENDITEMCOLUMNNAME_XGAP) {
                return m_xGap;
            }

            if (columnName == LEGENDITEMCOLUMNNAME_YGAP) {
                return m_yGap;
            }

            if (columnName == LEGENDITEMCOLUMNNAME_ECC_RATIO) {
                return m_eccentricityRatio;
            }

            if (columnName == LEGENDITEMCOLUMNNAME_ATT_ANGLE) {
                return m_attitudeAngle;
            }

            throw new NotSupportedException($"{columnName} is not supported as a valid ShaftCenterlinePlotLegendItem column header text.");
        }

        /// <inheritdoc />
        public override void Dispose() {
            // The handler registered in the constructor is removed first, so the series no longer
            // calls back into a disposed item.
            UnregisterSeriesEvents();

            // The plot model is found again through the legend. The null-conditional chain and the
            // "as" cast give null when the legend or plot is gone, or when the model has another
            // type, and in those cases unsubscription is skipped.
            var plotModel = (PlotLegend?.Plot?.PlotViewModel.PlotModel) as ShaftCenterlinePlotModel;

            if (plotModel != null) {
                UnregisterShaftCenterlinePlotModelEvents(plotModel);
            }

            // Base disposal runs last, after both handlers are removed.
            base.Dispose();
        }

        /// <inheritdoc />
        protected override string GetRotationSpeed() {
            // When the X dimension is time, the speed is requested in revolutions per minute;
            // otherwise the base overload receives null.
            return object.Equals(m_plotModel.XDimensionType, SeriesDimensionType.Time) ? this.GetRotationSpeed(SystemUnitsProvider.Units.RevolutionPerMinute) : GetRotationSpeed(null);
        }

        /// <inheritdoc />
        protected override string GetTimestamp() {
            // There are three cases. A single cursor shows the time at the main cursor, and a dual
            // cursor shows the range from the main to the delta cursor. Any other cursor shows the
            // series' whole time range.
            if (m_plotModel.DataCursor is SingleDataCursor) {
                // The read bracket is closed in the finally block, so the early NoData return
                // still calls EndReadOperation.
                m_series.BeginReadOperation();

                try {
                    var index = GetMainCursorIndex(m_series, out var indexMode);

                    // If the cursor lies outside the data, NoData is shown rather than a time.
                    if (indexMode == IndexMode.OutOfRange) {
                        return Resources.PlotLegend_NoData;
                    }

                    var dimension = m_series[SeriesDimensionType.Time];

                    // The index mode is passed on, so the text can show whether the cursor sits on
                    // a sample or between two samples.
                    return m_series.GetValue(index, dimension, out DateTime time) ? SeriesTextHelper.GetDateTimeText(time, indexMode) : Resources.PlotLegend_NotAvailable;
                } finally {
                    m_series.EndReadOperation();
                }
            } else if (m_plotModel.DataCursor is DualDataCursor) {
                m_series.BeginReadOperation();

                try {
                    var index = GetMainCursorIndex(m_series, out var indexMode);
                    var deltaIndex = GetDeltaCursorIndex(m_series, out var deltaIndexMode);

                    // If either cursor is out of range, the whole range text becomes NoData.
                    if (indexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange) {
                        return Resources.PlotLegend_NoData;
                    }

                    var dimension = m_series[SeriesDimensionType.Time];
                    // Both time reads must succeed; if either fails, the text is NotAvailable.
                    return m_series.GetValue(index, dimension, out DateTime time) && m_series.GetValue(deltaIndex, dimension, out DateTime deltaTime) ?
                        SeriesTextHelper.GetTimeRangeText(time, deltaTime) : Resources.PlotLegend_NotAvailable;
                } finally {
                    m_series.EndReadOperation();
                }
            } else {
                var timeRange = m_series.TimeRange;
                // A null or invalid range gives an empty string rather than an error text.
                return timeRange != null && timeRange.IsValidOrEmpty ? SeriesTextHelper.GetTimeRangeText(timeRange.Min, timeRange.Max) : string.Empty;
            }
        }

        /// <inheritdoc />
        protected override string GetMainCursorInfo() {
            DataCursor.DataCursor dataCursor = m_plotModel.DataCursor;

            // Only one-index cursors, single or dual, produce main cursor text; any other cursor
            // leaves the cell empty.
            if (!((dataCursor is SingleDataCursor1Index) || (dataCursor is DualDataCursor1Index))) {
                return string.Empty;
            }

            m_series.BeginReadOperation();

            try {
                var index = GetMainCursorIndex(m_series, out var indexMode);

                switch (indexMode) {
                    case IndexMode.OutOfRange:
                        return Resources.PlotLegend_NoDataMainCursor;
                    case IndexMode.OnDataPoint:
                        // For example, a cursor exactly on a sample gives "V @ H", where V is the
                        // vertical gap and H the horizontal gap at that index.
                        return $@"{GetGapValueText(index, indexMode, SeriesDimensionType.VerticalGap)} @ {GetGapValueText(index, indexMode, SeriesDimensionType.HorizontalGap)}";
                    case IndexMode.BetweenTwoPoints:
                        // When the cursor lies between two samples, the same pair is wrapped in
                        // parentheses, as "(V @ H)", to mark an interpolated position.
                        return $@"({GetGapValueText(index, indexMode, SeriesDimensionType.VerticalGap)} @ {GetGapValueText(index, indexMode, SeriesDimensionType.HorizontalGap)})";
                    default:
                        throw new NotSupportedException($"The IndexMode {indexMode} is not supported.");
                }
            } finally {
                m_series.EndReadOperation();
            }
        }

        /// <inheritdoc />
        protected override string GetDeltaCursorInfo() {
            // Delta cursor text exists only for a dual one-index cursor.
            if (!(m_plotModel.DataCursor is DualDataCursor1Index)) {
                return string.Empty;
            }

            var deltaIndex = GetDeltaCursorIndex(m_series, out var indexMode);

            switch (indexMode) {
                case IndexMode.OutOfRange:
                    // Unlike the main cursor, an out-of-range delta cursor uses the generic NoData
                    // text.
                    return Resources.PlotLegend_NoData;
                case IndexMode.OnDataPoint:
                    return $@"{GetGapValueText(deltaIndex, indexMode, SeriesDimensionType.VerticalGap)} @ {GetGapValueText(deltaIndex, indexMode, SeriesDimensionType.HorizontalGap)}";
                case IndexMode.BetweenTwoPoints:
                    return $@"({GetGapValueText(deltaIndex, indexMode, SeriesDimensionType.VerticalGap)} @ {GetGapValueText(deltaIndex, indexMode, SeriesDimensionType.HorizontalGap)})";
                default:
                    throw new NotSupportedException($"The IndexMode {indexMode} is not supported.");
            }
        }

        /// <inheritdoc />
        protected override string GetCursorDiffAmplitude() {
            // Like the other difference columns, this one is filled only for a dual one-index
            // cursor.
            if (!(m_plotModel.DataCursor is DualDataCursor1Index)) {
                return string.Empty;
            }

            var index = GetMainCursorIndex(m_series, out var indexMode);
            var deltaIndex = GetDeltaCursorIndex(m_series, out var deltaIndexMode);

            // Both cursors must be in range before any difference is formed.
            if (indexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange) {
                return Resources.PlotLegend_NoData;
            }

            var dimensionV = (ISeriesDimensionFloat)m_series[SeriesDimensionType.VerticalGap];
            var dimensionBase = m_series[m_plotModel.BaseDimensionType];
            Single amplitudeA;
            Single amplitudeB;
            m_series.BeginReadOperation();

            try {
                // Both amplitudes are always read in Measure mode, whatever the plot's baseline
                // mode, so the difference ignores overlaid baselines.
                if (!m_series.GetValueForBaselineMode(index, dimensionV, dimensionBase, ChartSeriesBaselineMode.Measure, false, out amplitudeA)
                    || !m_series.GetValueForBaselineMode(deltaIndex, dimensionV, dimensionBase, ChartSeriesBaselineMode.Measure, false, out amplitudeB)) {
                    return Resources.PlotLegend_NotAvailable;
                }
            } finally {
                m_series.EndReadOperation();
            }

            // The result is delta minus main. For example, 10 at the main cursor and 14 at the
            // delta cursor give +4. The index mode is the combination of both cursors' modes.
            return SeriesTextHelper.GetFloatValueText(amplitudeB - amplitudeA, dimensionV.Unit, dimensionV, indexMode.GetCombinedIndexMode(deltaIndexMode), true);
        }

        /// <inheritdoc />
        protected override string GetCursorDiffBase() {
            if (!(m_plotModel.DataCursor is DualDataCursor1Index)) {
                return string.Empty;
            }

            // Horizontal gap values are read with plain GetValue, so no baseline mode applies to
            // this difference.
            ISeriesDimensionFloat dimensionH = (ISeriesDimensionFloat)m_series[SeriesDimensionType.HorizontalGap];
            m_series.BeginReadOperation();

            Single baseA;
            Single baseB;
            IndexMode indexMode;
            IndexMode deltaIndexMode;

            try {
                var index = GetMainCursorIndex(m_series, out indexMode);
                var deltaIndex = GetDeltaCursorIndex(m_series, out deltaIndexMode);

                // The out-of-range check sits inside the try block, so the read bracket is
                // released on this return.
                if (indexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange) {
                    return Resources.PlotLegend_NoData;
                }

                if (!m_series.GetValue(index, dimensionH, out baseA)
                    || !m_series.GetValue(deltaIndex, dimensionH, out baseB)) {
                    return Resources.PlotLegend_NotAvailable;
                }
            } finally {
                m_series.EndReadOperation();
            }

            // As with the amplitude difference, the base difference is delta minus main, in the
            // horizontal gap dimension's unit.
            return SeriesTextHelper.GetFloatValueText(baseB - baseA, dimensionH.Unit, dimensionH, indexMode.GetCombinedIndexMode(deltaIndexMode), true);
        }

        /// <inheritdoc />
        protected override void NotifyAllPropertiesChanged() {
            // While updates are disabled, the cached strings keep their previous values, but the
            // base notification below still runs.
            if (this.UpdateEnabled) {
                m_xGap = this.GetHorizontalDcGapReferenceValueText();
                m_yGap = this.GetVerticalDcGapReferenceValueText();

                var eccentricityRatio = this.GetEccentricityRatio();

                // The ratio is written with two decimals in invariant culture, so 0.4567 becomes
                // "0.46". A NaN, meaning no clearance or no point, becomes an empty cell.
                m_eccentricityRatio = Single.IsNaN(eccentricityRatio) ? string.Empty : eccentricityRatio.ToString(@"0.00", CultureInfo.InvariantCulture);
                // The angle is a whole number followed by the degree symbol, for example "270 °",
                // and is empty when it cannot be computed.
                m_attitudeAngle = this.TryGetAttitudeAngle(out int attitudeAngle) ? $@"{attitudeAngle.ToString(CultureInfo.InvariantCulture)} {SystemUnitsProvider.Units.Degree.Symbol}" : string.Empty;
            }

            base.NotifyAllPropertiesChanged();
        }

        private void RegisterShaftCenterlinePlotModelEvents(ShaftCenterlinePlotModel shaftCenterlinePlotModel) {
            shaftCenterlinePlotModel.BaselineModeChanged += OnShaftCenterlinePlotModelBaselineModeChanged;
        }

        private void UnregisterShaftCenterlinePlotModelEvents(ShaftCenterlinePlotModel shaftCenterlinePlotModel) {
            shaftCenterlinePlotModel.BaselineModeChanged -= OnShaftCenterlinePlotModelBaselineModeChanged;
        }

        private void RegisterSeriesEvents() {
            // The subscription happens only when the series also implements IDcGapReferenceSeries;
            // otherwise the gap reference columns refresh only on baseline-mode changes.
            if (m_series is IDcGapReferenceSeries series) {
                series.DcGapReferenceDataChanged += OnSeriesDcGapReferenceDataChanged;
            }
        }

        private void UnregisterSeriesEvents() {
            if (m_series is IDcGapReferenceSeries series) {
                series.DcGapReferenceDataChanged -= OnSeriesDcGapReferenceDataChanged;
            }
        }

        /// <summary>
        /// Formats one gap coordinate at a cursor index and is used for both the main and the delta
        /// cursor readouts.
        /// </summary>
        private string GetGapValueText(Double index, IndexMode indexMode, SeriesDimensionType seriesDimensionType) {
            if (!seriesDimensionType.Equals(SeriesDimensionType.HorizontalGap) && !seriesDimensionType.Equals(SeriesDimensionType.VerticalGap)) {
                throw new ArgumentException("Only SeriesDimensionType.HorizontalGap and SeriesDimensionType.VerticalGap are supported.");
            }

            // Baseline values are used only when the plot is overlaid and also supports baselines;
            // every other combination reads the measured values.
            var baselineMode = (m_plotModel.BaselineMode.Equals(BaselineMode.Overlaid) && m_plotModel.SupportsBaseline)
                ? ChartSeriesBaselineMode.Baseline : ChartSeriesBaselineMode.Measure;

            var dimensionV = (ISeriesDimensionFloat)m_series[seriesDimensionType];
            var dimensionBase = m_series[m_plotModel.BaseDimensionType];

            // A linear axis scale and a zero offset are passed, so the text does not depend on the
            // plot's current axis scaling.
            return SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, dimensionV, dimensionBase, baselineMode, false,
                                                      true, false, false, AxisDisplayScale.Linear, 0f);
        }

        private string GetHorizontalDcGapReferenceValueText() {
            // Only the X part of the reference is used here. When the series reports no reference,
            // the cell is empty.
            if (m_series != null && m_series.GetDcGapReference(out Single valueX, out _)) {
                var xDimension = (SeriesDimensionFloat)m_series[SeriesDimensionType.HorizontalGap];
                // The value is formatted as an exact point, never as interpolated.
                return SeriesTextHelper.GetFloatValueText(valueX, xDimension.Unit, xDimension, IndexMode.OnDataPoint, true);
            }

            return string.Empty;
        }

        private string GetVerticalDcGapReferenceValueText() {
            // Mirrors the horizontal case, but takes the Y part and the vertical gap dimension.
            if (m_series != null && m_series.GetDcGapReference(out _, out Single valueY)) {
                var yDimension = (SeriesDimensionFloat)m_series[SeriesDimensionType.VerticalGap];
                return SeriesTextHelper.GetFloatValueText(valueY, yDimension.Unit, yDimension, IndexMode.OnDataPoint, true);
            }

            return string.Empty;
        }

        private Boolean TryGetAttitudeAngle(out Int32 attitudeAngle) {
            // The output is set first because every failure path returns false with this default
            // of zero.
            attitudeAngle = default;

            var dimensionH = (SeriesDimensionFloat)m_series[SeriesDimensionType.HorizontalGap];
            var dimensionV = (SeriesDimensionFloat)m_series[SeriesDimensionType.VerticalGap];
            m_series.BeginReadOperation();
            Single x, y, centreX, centreY;

            try {
                // The angle is computed for the main cursor's sample; out of range, or a missing X
                // or Y value, gives false.
                var index = GetMainCursorIndex(m_series, out var indexMode);

                if (indexMode == IndexMode.OutOfRange) {
                    return false;
                }

                if (!m_series.GetValue(index, dimensionH, out x)) {
                    return false;
                }

                if (!m_series.GetValue(index, dimensionV, out y)) {
                    return false;
                }
            } finally {
                m_series.EndReadOperation();
            }

            // Without a defined bearing clearance there is no centre, and so no angle.
            if (!TryGetBearingCentre(out centreX, out centreY)) {
                return false;
            }

            // The centre is converted with the clearance's unit because TryGetBearingCentre
            // derives it from the clearance value; the point uses the gap dimension's unit. Both
            // end up in reference units before they are subtracted.
            x = dimensionH.Unit.ConvertToReference(x) - m_series.ShaftCenterlineSeriesConfiguration.BearingClearance.Unit.ConvertToReference(centreX);
            y = dimensionV.Unit.ConvertToReference(y) - m_series.ShaftCenterlineSeriesConfiguration.BearingClearance.Unit.ConvertToReference(centreY);

            var point = new LantariaCartesianValue(x, y);
            var vectors = Common.Configuration.Helpers.LantariaMath.CalculateVectors(new[] { point });

            // Exactly one polar value is expected for the single input point; any other result is
            // treated as failure.
            if (vectors == null || vectors.Length != 1) {
                return false;
            }

            LantariaPolarValue vector = vectors[0];

            // For clockwise rotation the phase is mirrored as 2π minus phase, so phase π/2 becomes
            // 3π/2. Any direction other than clockwise or counterclockwise gives no angle.
            if (m_series.ShaftCenterlineSeriesConfiguration.RotationDirection == Common.Configuration.RotationDirection.Clockwise) {
                vector.Phase = Convert.ToSingle(2 * Math.PI - vector.Phase);
            } else if (m_series.ShaftCenterlineSeriesConfiguration.RotationDirection != Common.Configuration.RotationDirection.CounterClockwise) {
                return false;
            }

            var offsetAngle = Convert.ToSingle(3f / 2f * Math.PI);
            // This simplifies to π/2 plus phase. Phase 0 gives π/2, or 90°, and phase π gives
            // 3π/2, or 270°.
            var attitude_angle = 2 * Convert.ToSingle(Math.PI) - (offsetAngle - vector.Phase);

            // Only values strictly above 2π wrap. Phase 3π/2 gives exactly 2π, which stays and
            // reports as 360 rather than 0.
            if (attitude_angle > 2 * Convert.ToSingle(Math.PI)) {
                attitude_angle = attitude_angle - 2 * Convert.ToSingle(Math.PI);
            }

            attitude_angle = Convert.ToSingle(attitude_angle * 180 / Math.PI);
            // Convert.ToInt32 rounds to the nearest integer, and an exact .5 goes to the even
            // neighbour, so 90.5 gives 90.
            attitudeAngle = System.Convert.ToInt32(attitude_angle);

            return true;
        }

        private Single GetEccentricityRatio() {
            // This early exit spares the cursor read when no clearance is set; TryGetBearingCentre
            // repeats the same check.
            if (!m_series.ShaftCenterlineSeriesConfiguration.IsBearingClearanceDefined) {
                return Single.NaN;
            }

            var dimensionH = (SeriesDimensionFloat)m_series[SeriesDimensionType.HorizontalGap];
            var dimensionV = (SeriesDimensionFloat)m_series[SeriesDimensionType.VerticalGap];
            m_series.BeginReadOperation();
            Single x, y, centreX, centreY, radius;

            try {
                var index = GetMainCursorIndex(m_series, out var indexMode);

                if (indexMode == IndexMode.OutOfRange) {
                    return Single.NaN;
                }

                if (!m_series.GetValue(index, dimensionH, out x)) {
                    return Single.NaN;
                }

                if (!m_series.GetValue(index, dimensionV, out y)) {
                    return Single.NaN;
                }
            } finally {
                m_series.EndReadOperation();
            }

            if (!TryGetBearingCentre(out centreX, out centreY)) {
                return Single.NaN;
            }

            // All coordinates are brought to reference units so that the distance and the radius
            // share one unit.
            x = dimensionH.Unit.ConvertToReference(x);
            y = dimensionV.Unit.ConvertToReference(y);
            centreX = m_series.ShaftCenterlineSeriesConfiguration.BearingClearance.Unit.ConvertToReference(centreX);
            centreY = m_series.ShaftCenterlineSeriesConfiguration.BearingClearance.Unit.ConvertToReference(centreY);
            // The radius is half the clearance. For example, a clearance of 200 gives a radius of
            // 100, a point at (30, -40) from the centre lies at distance 50, and the ratio is 0.5.
            radius = m_series.ShaftCenterlineSeriesConfiguration.BearingClearance.ConvertToReference().Value / 2f;

            // This is the Euclidean distance from the bearing centre divided by the radius, so a
            // point on the clearance circle gives 1.
            return Convert.ToSingle(Math.Sqrt(Math.Pow(x - centreX, 2) + Math.Pow(y - centreY, 2))) / radius;
        }

        private Boolean TryGetBearingCentre(out Single horizontal, out Single vertical) {
            // NaN outputs mark the failure case when no clearance is defined.
            horizontal = Single.NaN;
            vertical = Single.NaN;

            if (!m_series.ShaftCenterlineSeriesConfiguration.IsBearingClearanceDefined) {
                return false;
            }

            // The centre is expressed in the clearance's own unit; callers convert it to reference
            // units themselves.
            var clearance = m_series.ShaftCenterlineSeriesConfiguration.BearingClearance.Value;
            horizontal = 0;

            // The plot origin decides where the bearing centre sits vertically. For example, a
            // clearance of 200 gives (0, -100) for Bottom, (0, 0) for Centre and (0, 100) for Top.
            switch (m_plotModel.ShaftCenterlinePlotOrigin) {
                case ShaftCenterlinePlotOrigin.Bottom:
                    vertical = -(clearance / 2f);
                    break;
                case ShaftCenterlinePlotOrigin.Centre:
                    vertical = 0;
                    break;
                case ShaftCenterlinePlotOrigin.Top:
                    vertical = clearance / 2f;
                    break;
                default:
                    // Any origin value other than the three handled ones is rejected, with the
                    // origin's localized name in the message.
                    throw new NotSupportedException($"ShaftCenterlinePlotOrigin {m_plotModel.ShaftCenterlinePlotOrigin.ToLocalizedString()} is not supported.");
            }

            return true;
        }

        private void OnShaftCenterlinePlotModelBaselineModeChanged(object sender, EventArgs args) {
            // A baseline-mode change alters the gap readouts, so all cached texts are rebuilt and
            // notified.
            this.NotifyAllPropertiesChanged();
        }

        private void OnSeriesDcGapReferenceDataChanged(IDcGapReferenceSeries sender, EventArgs args) {
            // A new DC gap reference changes the X gap and Y gap columns, so everything is
            // recomputed.
            this.NotifyAllPropertiesChanged();
        }
    }
}
