using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Specialized Value Axis to be shown within a Chart instance.
    /// </summary>
    public class ChartValueAxis : ChartValueAxisBase
    {
        #region Events
        /// <summary>
        /// Event indicating that the FixedLimitAlarmRegions have changed.
        /// </summary>
        public event EventHandler<ChartValueAxis, EventArgs> FixedLimitAlarmRegionsChanged;

        #endregion

        #region Private Fields

        private readonly string _titleFormat;
        private bool _showAlarmLimits;
        /// <summary>
        /// The lock is static, so every ChartValueAxis instance shares it; a refresh on one axis
        /// blocks readers of all axes. Recursion is allowed, so a thread already holding it may
        /// enter it again.
        /// </summary>
        private static readonly System.Threading.ReaderWriterLockSlim _fixedLimitAlarmRegionsLock = new System.Threading.ReaderWriterLockSlim(System.Threading.LockRecursionPolicy.SupportsRecursion);                                   
        private readonly List<FixedLimitAlarmRegionInfo> _fixedLimitAlarmRegions;

        #endregion

        #region Properties and Indexers

        /// <summary>
        /// Determines wether the alarm limits are shown or not.
        /// </summary>
        public bool ShowAlarmLimits
        {
            // Write-only; read the result through FixedLimitAlarmRegions.
            set
            {
                // Only an actual change triggers a refresh and the change event; setting the same
                // value again does nothing.
                if (_showAlarmLimits != value)
                {
                    _showAlarmLimits = value;
                    RefreshAlarmLimits();
                }
            }
        }

        /// <summary>
        /// Gets the list of fixed limit alarm regions. To be shown within the opposite plot.
        /// </summary>
        public IEnumerable<FixedLimitAlarmRegionInfo> FixedLimitAlarmRegions
        {
            get
            {
                _fixedLimitAlarmRegionsLock.EnterReadLock();
                try
                {
                    // Copies the list while holding the read lock, so callers get a snapshot that
                    // a later Clear or AddRange in a refresh cannot change while they enumerate
                    // it.
                    return _fixedLimitAlarmRegions.ToArray();
                }
                finally
                {
                    _fixedLimitAlarmRegionsLock.ExitReadLock();
                }
            }
        }

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="chart">The chart the axis shall be shown in.</param>
        /// <param name="axisId">The axis id.</param>
        /// <param name="valueAxis">The value axis.</param>
        /// <param name="axisIndex">The axis index.</param>
        /// <param name="titleFormat">Optional title format. Contains the title as parameter.</param>
        public ChartValueAxis(Chart chart, AxisId axisId, ValueAxis valueAxis, int axisIndex, string titleFormat = @"{0}")
            : base(chart, axisId, valueAxis)
        {
            // Created before anything else, so FixedLimitAlarmRegions never sees a null list.
            _fixedLimitAlarmRegions = new List<FixedLimitAlarmRegionInfo>();
            AxisIndex = axisIndex;
            // The format receives the title as its only argument. The default "{0}" passes the
            // title through unchanged, and a format such as "Axis: {0}" adds a prefix.
            _titleFormat = titleFormat;
            // Alarm regions stay empty until ShowAlarmLimits is set to true.
            _showAlarmLimits = false;
        }

        /// <summary>
        /// Initialize axis. Instantiate the axis adapter, but do not actually initialize it (e.g. drawing objects...).
        /// </summary>
        /// <exception cref="NotSupportedException">Thrown when instantiating an unsupported axis adapter.</exception>
        public override void Initialize()
        {
            // Guard makes Initialize safe to call more than once; a second call does nothing.
            if (Initialized) return;
            // The adapter must be set before base.Initialize runs, because this override's
            // contract is to have it instantiated.
            LoadAxisAdapter();
            base.Initialize();
            UpdateColor();
            // Events are hooked before the first refresh, so later unit, rectifier or value mode
            // changes are not missed.
            RegisterValueAxisEvents();
            // Because _showAlarmLimits starts false, this first refresh leaves the list empty (if
            // the dimensions qualify) and raises the change event.
            RefreshAlarmLimits();
        }

        /// <summary>
        /// Returns a user displayable axis title.
        /// </summary>
        /// <returns>The title of the axis.</returns>
        /// <exception cref="NotSupportedException">Thrown when providing an unsupported value mode.</exception>
        public override string GetTitle()
        {
            // Every supported mode assigns a value below; the empty default is never returned.
            var title = String.Empty;
            switch (ValueAxis.ValueMode)
            {
                case ValueMode.EngineeringUnits:
                    title = String.Format(_titleFormat, ValueAxis.GetTitle());
                    break;

                // FsdValue and CalcFsdValue share the same FSD title resource.
                case ValueMode.Fsd:
                    title = String.Format(_titleFormat, Resources.AxisTitleFSD);
                    break;

                case ValueMode.Decibels:
                    // A missing physical quantity yields an empty string in the format, not an
                    // exception. Otherwise the title is the quantity name followed by the Decibel
                    // resource in parentheses.
                    var physicalQuantityInfo = ValueAxis.PhysicalQuantity == null ? string.Empty : ValueAxis.PhysicalQuantity.Name + @" (" + Resources.Decibel + @")";
                    title = String.Format(_titleFormat, physicalQuantityInfo);
                    break;

                case ValueMode.DecibelsFsd:
                    title = String.Format(_titleFormat, Resources.AxisTitleFSD);
                    break;

                default:
                    // Any value mode not listed above makes GetTitle throw, so new modes need a
                    // case here.
                    throw new NotSupportedException(@"Not Supported: " + ValueAxis.ValueMode);
            }
            return title;
        }

        /// <summary>
        /// Refreshes the alarm limits for the visualization plot. This might depend on the type dimension.
        /// </summary>
        public void RefreshAlarmLimits()
        {
            // Deferred query; Any and All each enumerate the axis dimensions again.
            var seriesDimensionTypes = ValueAxis.Dimensions.Select(d => d.SeriesDimensionType);
            // With no dimensions, nothing is refreshed, and the previous regions and event state
            // stay as they are.
            if (seriesDimensionTypes.Any())
            {
                // Refreshes only when every dimension is Amplitude. With a mix of types, the list
                // keeps its old contents and no change event is raised.
                if (seriesDimensionTypes.All(t => Equals(t, SeriesDimensionType.Amplitude)))
                {
                    RefreshFixedLimitsAlarmLimits();
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// After initialization has been called.
        /// Releases resources, unbind event handler.
        /// </summary>
        public override void Dispose()
        {
            // The base is disposed first. Events are unhooked only if ValueAxis is still set;
            // otherwise the handlers stay registered on nothing to remove from.
            base.Dispose();

            // remove value axis event registrations
            if (ValueAxis != null) UnregisterValueAxisEvents();
        }

        /// <summary>
        /// Loads the appropriate axis adapter.
        /// </summary>
        /// <exception cref="NotSupportedException">Thrown when creating an unsupported axis adapter.</exception>
        protected override void LoadAxisAdapter()
        {
            // The factory is given the chart, this axis and its index; a null result means no
            // adapter exists for this combination.
            IAxisAdapter axisAdapter = AxisAdapterFactoryManager.Instance.CreateAxisAdapter<IAxisAdapter>(Chart, this, AxisIndex);
            // Throws before AxisAdapter is assigned, so the property keeps its previous value on
            // failure.
            if (axisAdapter == null) throw new NotSupportedException("Axis adapter not supported: " + GetType().FullName + " ");
            // Initialized before assignment, so AxisAdapter never holds an adapter that has not
            // been initialized.
            axisAdapter.Initialize();
            // Set only after a successful Initialize call.
            AxisAdapter = axisAdapter;
        }

        /// <summary>
        /// Handles the “value axis dimension added” event.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        protected override void HandleValueAxisDimensionAdded(IDimension dimension)
        {
            // The base handles the dimension first, so the refresh below sees the updated
            // dimension list.
            base.HandleValueAxisDimensionAdded(dimension);
            // A new dimension can change the series set, dimension types and the common dimension,
            // so the regions are recomputed.
            RefreshAlarmLimits();
        }

        /// <summary>
        /// Handles the “value axis dimension removed” event.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        protected override void HandleValueAxisDimensionRemoved(IDimension dimension)
        {
            // The base removes the dimension first, so the refresh sees the reduced list; removing
            // the last dimension leaves the old regions in place.
            base.HandleValueAxisDimensionRemoved(dimension);
            // Recompute, since a removed series can drop an alarm or make the remaining alarms
            // agree.
            RefreshAlarmLimits();
        }
        #endregion

        #region Alarm Logic Methods
        /// <summary>
        /// Internal method for refreshing the FixedLimit alarm regions.
        /// </summary>
        private void RefreshFixedLimitsAlarmLimits()
        {
            _fixedLimitAlarmRegionsLock.EnterWriteLock();
            try
            {
                // Cleared before anything else, so turning ShowAlarmLimits off, or any failed
                // condition below, leaves an empty list rather than stale regions.
                _fixedLimitAlarmRegions.Clear();

                if (_showAlarmLimits)
                {
                    // This is a deferred query, so each Contains call below enumerates the axis
                    // dimensions again. It holds only the series plotted against this axis.
                    var axisSeries = Axis.Dimensions.Select(d => d.AxisSystemData.Series).Distinct();

                    // Keeps only chart series that belong to this axis and implement
                    // IFixedLimitsAlarmSeries, and only alarms that are non-null and active.
                    // Distinct counts an alarm shared by several series once.
                    var alarms = Chart.ChartSeries
                        .Select(c => c.AxisSystemData.Series).Distinct().Where(s => axisSeries.Contains(s))
                        .OfType<IFixedLimitsAlarmSeries>()
                        .Select(s => s.FixedLimitsAlarm)
                        .Where(l => l != null && l.IsActive)
                        .Distinct()
                        .ToArray();

                    // The dimension is searched across all chart series, not just this axis's
                    // series, filtered to this axis's SeriesDimensionType. A mismatch in any of
                    // them yields null and no regions.
                    var dimension = GetCommonValueDimensionForAlarm(Chart.ChartSeries
                        .SelectMany(cs => cs.AxisSystemData.Dimensions)
                        .OfType<IValueDimension>()
                        .Where(d => Equals(d.SeriesDimensionType, ValueAxis.SeriesDimensionType)));

                    // Regions are built only when a common dimension exists, at least one alarm is
                    // active, and the helper judges all alarms equal for the current value mode.
                    // Only then can the first alarm stand for all of them.
                    if ((dimension != null) && alarms.Any() && FixedLimitsAlarmHelper.AreAlarmsEqual(alarms, ValueAxis.ValueMode))
                    {
                        var alarm = alarms.First();
                        // Regions are converted with the common dimension's unit and sorted by
                        // Range.Max in descending order, so the band with the highest upper bound
                        // comes first.
                        _fixedLimitAlarmRegions.AddRange(FixedLimitsAlarmHelper.GetAlarmRegionsForFixedLimitAlarm(alarm, dimension.Unit, ValueAxis.ValueMode,
                            dimension).OrderByDescending(a => a.Range.Max));
                    }
                }
            }
            finally
            {
                _fixedLimitAlarmRegionsLock.ExitWriteLock();
            }
            // Raised only after the write lock is released, so handlers can read
            // FixedLimitAlarmRegions without waiting on this refresh. It fires on every refresh,
            // including when the list ends up empty or unchanged.
            NotifyFixedLimitAlarmRegionsChanged();
        }


        /// <summary>
        /// Gets a common ValueDimension for the alarm from the collection of ValueDimensions.
        /// </summary>
        /// <param name="valueDimensions">The ValueDimension.</param>
        /// <returns>The common ValueDimension for the alarm of the collection.</returns>
        private static IValueDimension GetCommonValueDimensionForAlarm(IEnumerable<IValueDimension> valueDimensions)
        {
            // Materialised once so the checks below do not enumerate the query again.
            var dimensions = valueDimensions as IValueDimension[] ?? valueDimensions.ToArray();
            // With no dimensions, there is no common dimension and the caller adds no regions.
            if (!dimensions.Any()) return null;
            // A single dimension is returned without any unit, rectifier or range comparison.
            if (dimensions.Count() == 1) return dimensions.First();

            // more than one dimension present
            if (dimensions.Select(d => d.Unit).Distinct().Count() != 1) return null;
            // Dimensions must also agree on rectifier. For example, two dimensions with the same
            // unit but different rectifiers return null.
            if (dimensions.Select(d => d.Rectifier).Distinct().Count() != 1) return null;
            // The full display range must match too, since region values depend on it.
            if (dimensions.Select(d => d.FullDisplayRange).Distinct().Count() != 1) return null;
            // All candidates are equivalent here, so any of them would do.
            return dimensions.First();
        }

        /// <summary>
        /// Refreshes the internally used list of FixedLimitAlarmRegionInfos.
        /// </summary>
        /// <param name="seriesDimensionType">The SeriesDimensionType.</param>
        private void RefreshRingSectorAcceptanceRegionAlarmLimits(SeriesDimensionType seriesDimensionType)
        {
            if (!Equals(seriesDimensionType, SeriesDimensionType.Amplitude) && !Equals(seriesDimensionType, SeriesDimensionType.Phase))
            {
                throw new NotSupportedException(@"Other SeriesDimensionTypes than Amplitude and Phase are not supported.");
            }
            _fixedLimitAlarmRegionsLock.EnterWriteLock();
            try
            {
                _fixedLimitAlarmRegions.Clear();

                if (_showAlarmLimits)
                {
                    var alarms = Axis.Dimensions.OfType<IValueDimension>().Where(d => d.SeriesDimensionType.Equals(seriesDimensionType)).Select(
                        vd => vd.AxisSystemData.Series).OfType<IRingSectorAcceptanceRegionAlarmSeries>().Select(s => s.RingSectorAcceptanceRegionLimitsAlarm).Distinct();
                    var valueMode = ValueAxis.ValueMode;

                    if (Equals(seriesDimensionType, SeriesDimensionType.Phase) && ((ISubLayoutElement)Chart).Parent != null)
                    {
                        // Check if there are other charts with a Value Axis containing Amplitude dimensions
                        if (((ISubLayoutElement)Chart).Parent.Charts.Where(c => !c.Equals(Chart)).SelectMany(c => c.ChartAxes).OfType<ChartValueAxis>().Any(a => a.ValueAxis.ValueMode == ValueMode.Fsd && a.ValueAxis.Dimensions.OfType<IValueDimension>().Any(d => d.SeriesDimensionType.Equals(SeriesDimensionType.Amplitude))))
                        {
                            valueMode = ValueMode.Fsd;
                        }
                    }

                    var distinct = alarms as IRingSectorAcceptanceRegionAlarm[] ?? alarms.ToArray();
                    if (distinct.Any() && distinct.All(a => a != null) && distinct.All( a => a.IsActive) && RingSectorAcceptanceRegionAlarmHelper.AreAlarmsEqual(distinct, valueMode))
                    {
                        var alarm = distinct.First();
                        _fixedLimitAlarmRegions.AddRange(GetAlarmRegionsForRingSectorAcceptanceRegionAlarm(alarm, seriesDimensionType));
                    }
                }
            }
            finally
            {
                _fixedLimitAlarmRegionsLock.ExitWriteLock();
            }
            NotifyFixedLimitAlarmRegionsChanged();
        }


        /// <summary>
        /// Gets a list of alarm regions for the RingSector.
        /// </summary>
        /// <param name="alarm">The ringSector alarm.</param>
        /// <param name="seriesDimensionType">The series dimension type defining if the alarm is plotted in amplitude or phase form.</param>
        /// <returns>The collection of alarm regions.</returns>
        /// <exception cref="System.ArgumentException">OneAlarmLimitsAreNotSet , OneOrModeAlarmRegionsAreNotSet.</exception>
        /// <exception cref="NotSupportedException">When either the dimension is not of typen IValueDimension or when the dimension is not of SeriesDimesnionType Amplitude or Phase.</exception>
        private IEnumerable<FixedLimitAlarmRegionInfo> GetAlarmRegionsForRingSectorAcceptanceRegionAlarm(IRingSectorAcceptanceRegionAlarm alarm, SeriesDimensionType seriesDimensionType)
        {
            if (alarm.Limits == null || !alarm.Limits.Any())
            {
                throw new ArgumentException(@"At least one alarm limits needs to be set for the RingSectorAcceptanceRegionAlarm.");
            }

            if (!alarm.Regions.Any())
            {
                throw new ArgumentException(@"At least one region needs to be set for the RingSectorAcceptanceRegionAlarm.");
            }

            IRingSector ringSector = alarm.Limits.First();
            var dimension = (ValueAxis.Dimensions.First() as IValueDimension);
            if (dimension == null)
            {
                throw new NotSupportedException(@"Other dimensions than IValueDimension are not supported, depending on the value mode.");
            }
            var toRectifier = dimension.Rectifier;
            PhysicalValue minValue, maxValue;
            Rectifier fromRectifier;
            PhysicalValue plotMinValue;
            PhysicalValue plotMaxValue;

            if (Equals(seriesDimensionType, SeriesDimensionType.Amplitude))
            {
                minValue = ringSector.MinAmplitude;
                maxValue = ringSector.MaxAmplitude;
                fromRectifier = alarm.DataEntity.PreferredRectifier;
                plotMinValue = new PhysicalValue(float.NegativeInfinity, minValue.Unit, true);
                plotMaxValue = new PhysicalValue(float.PositiveInfinity, maxValue.Unit, true);
            }
            else if (Equals(seriesDimensionType, SeriesDimensionType.Phase))
            {
                minValue = ringSector.MinPhase;
                maxValue = ringSector.MaxPhase;
                fromRectifier = alarm.DataEntity.PhasePreferredRectifier;
                plotMinValue = new PhysicalValue(0f, SystemUnitsProvider.Units.Degree, true);
                plotMaxValue = new PhysicalValue(360f, SystemUnitsProvider.Units.Degree, true);
            }
            else
            {
                throw new NotSupportedException(@"Other SeriesDimensionTypes than Amplitude and Phase are not supported.");
            }
            // The region is supposed to be to show as shown below:
            //      -------->
            // alarmSeverityLow (good)     AcceptanceRegion     defaultRegion (bad)
            //         ------>                   |                    ------> 

            var alarmRegions = new List<FixedLimitAlarmRegionInfo>();

            // region before the lower alarm limit
            var unit = ValueAxis.Unit;
            var displayRangeMininReferenceUnit = dimension.Unit.ConvertToReference(dimension.FullDisplayRange.Min);
            var displayRangeMaxReferenceUnit = dimension.Unit.ConvertToReference(dimension.FullDisplayRange.Max);
            var lowerRegionSeverityLevel = alarm.Regions[0].CompareTo(alarm.Regions[1]) < 0 ? alarm.Regions[1] : alarm.Regions[0];

            var firstAlarmRegion = new FixedLimitAlarmRegionInfo(SeverityLevel.Unknown, alarm.Regions[1]);
            var firstAlarmRegionRange = GetAcceptanceRegionRange(seriesDimensionType, unit, fromRectifier, toRectifier, plotMinValue, minValue);
            firstAlarmRegion.Range.CopyFrom(firstAlarmRegionRange);
            if (ValueAxis.ValueMode.Equals(ValueMode.Fsd))
            {
                var firstAlarmRegionMinInReferenceUnit = dimension.Unit.ConvertToReference(firstAlarmRegion.Range.Min);
                var firstAlarmRegionMaxInReferenceUnit = dimension.Unit.ConvertToReference(firstAlarmRegion.Range.Max);

                firstAlarmRegion.Range.Min = SeriesHelper.ComputeFsdValue(firstAlarmRegionMinInReferenceUnit,
                    displayRangeMininReferenceUnit, displayRangeMaxReferenceUnit);
                firstAlarmRegion.Range.Max = SeriesHelper.ComputeFsdValue(firstAlarmRegionMaxInReferenceUnit,
                    displayRangeMininReferenceUnit, displayRangeMaxReferenceUnit);
            }
            if (!firstAlarmRegion.Range.Min.Equals(firstAlarmRegion.Range.Max))
            {
                alarmRegions.Add(firstAlarmRegion);
            }


            // region within the border of the alarm limits
            var secondAlarmRegion = new FixedLimitAlarmRegionInfo(lowerRegionSeverityLevel, alarm.Regions[0]);
            var secondAlarmRegionRange = GetAcceptanceRegionRange(seriesDimensionType, unit, fromRectifier, toRectifier, minValue, maxValue);
            secondAlarmRegion.Range.CopyFrom(secondAlarmRegionRange);
            if (ValueAxis.ValueMode.Equals(ValueMode.Fsd))
            {
                var secondAlarmRegionMaxInReferenceUnit = dimension.Unit.ConvertToReference(secondAlarmRegion.Range.Max);
                var secondAlarmRegionMinInReferenceUnit = dimension.Unit.ConvertToReference(secondAlarmRegion.Range.Min);
                secondAlarmRegion.Range.Min = SeriesHelper.ComputeFsdValue(secondAlarmRegionMinInReferenceUnit,
                    displayRangeMininReferenceUnit, displayRangeMaxReferenceUnit);
                secondAlarmRegion.Range.Max = SeriesHelper.ComputeFsdValue(secondAlarmRegionMaxInReferenceUnit,
                    displayRangeMininReferenceUnit, displayRangeMaxReferenceUnit);
            }
            if (!secondAlarmRegion.Range.Min.Equals(secondAlarmRegion.Range.Max))
            {
                alarmRegions.Add(secondAlarmRegion);
            }

            // region past the upper alarm limit
            var thirdAlarmRegion = new FixedLimitAlarmRegionInfo(lowerRegionSeverityLevel, alarm.Regions[1]);
            var thirdAlarmRegionRange = GetAcceptanceRegionRange(seriesDimensionType, unit, fromRectifier, toRectifier, maxValue, plotMaxValue);
            thirdAlarmRegion.Range.CopyFrom(thirdAlarmRegionRange);
            if (ValueAxis.ValueMode.Equals(ValueMode.Fsd))
            {
                var thirdAlarmRegionMinInReferenceUnit = dimension.Unit.ConvertToReference(thirdAlarmRegion.Range.Min);
                var thirdAlarmRegionMaxInReferenceUnit = dimension.Unit.ConvertToReference(thirdAlarmRegion.Range.Max);

                thirdAlarmRegion.Range.Min = SeriesHelper.ComputeFsdValue(thirdAlarmRegionMinInReferenceUnit,
                    displayRangeMininReferenceUnit, displayRangeMaxReferenceUnit);
                thirdAlarmRegion.Range.Max = SeriesHelper.ComputeFsdValue(thirdAlarmRegionMaxInReferenceUnit,
                    displayRangeMininReferenceUnit, displayRangeMaxReferenceUnit);
            }
            if (!thirdAlarmRegion.Range.Min.Equals(thirdAlarmRegion.Range.Max))
            {
                alarmRegions.Add(thirdAlarmRegion);
            }
            return alarmRegions;
        }

        /// <summary>
        /// Gets the region range for the acceptance region for either Amplitude or Phase SerieDimensionType depending on the rectifier set for the axis.
        /// </summary>
        /// <param name="seriesDimensionType"></param>
        /// <param name="unit">The unit of the alarm.</param>
        /// <param name="fromRectifier">The rectifier used for the alarm limits.</param>
        /// <param name="toRectifier">The rectifier of the value axis.</param>
        /// <param name="minValue">The min value of the region.</param>
        /// <param name="maxValue">The max value of the region.</param>
        /// <returns>The float range of the region.</returns>
        private FloatRange GetAcceptanceRegionRange(SeriesDimensionType seriesDimensionType, Unit unit, Rectifier fromRectifier, Rectifier toRectifier, PhysicalValue minValue, PhysicalValue maxValue)
        {
            if (unit == null)
            {
                throw new ArgumentNullException(@"Unit needs to be set.");
            }
            if (toRectifier == null)
            {
                throw new ArgumentNullException(@"Rectifier needs to be set.");
            }
            if (minValue == null)
            {
                throw new ArgumentNullException(@"Min value needs to be set.");
            }
            if (maxValue == null)
            {
                throw new ArgumentNullException(@"Max value needs to be set.");
            }
            float minValueFloat, maxValueFloat;
            if (Equals(seriesDimensionType, SeriesDimensionType.Amplitude))
            {
                minValueFloat = fromRectifier != null ? minValue.ConvertTo(unit, fromRectifier, toRectifier).Value : minValue.ConvertTo(unit).Value;
                maxValueFloat = fromRectifier != null ? maxValue.ConvertTo(unit, fromRectifier, toRectifier).Value : maxValue.ConvertTo(unit).Value;
            }
            else if (Equals(seriesDimensionType, SeriesDimensionType.Phase))
            {
                if (fromRectifier == null)
                {
                    throw new ArgumentNullException(@"When performing the phase conversion the rectifier needs also to be set for the conversion.");
                }

                if (toRectifier.Equals(SystemRectifierProvider.Phase.PhaseCosLeadAllPositive) || toRectifier.Equals(SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive))
                {
                    var minPhase = minValue.ConvertTo(SystemUnitsProvider.Units.Degree);
                    var maxPhase = maxValue.ConvertTo(SystemUnitsProvider.Units.Degree);
                    // update 0 degrees setted for the min and max phase 
                    if (Equals(maxPhase.Value, 360f))
                    {
                        maxPhase.Value = 0f;
                    }
                    else if (Equals(maxPhase.Value, 0f))
                    {
                        maxPhase.Value = 360f;
                    }

                    if (Equals(minPhase.Value, 360f))
                    {
                        minPhase.Value = 0f;
                    }
                    else if (Equals(minPhase.Value, 0f))
                    {
                        minPhase.Value = 360f;
                    }
                    minValueFloat = maxPhase.ConvertTo(unit, fromRectifier, toRectifier).Value;
                    maxValueFloat = minPhase.ConvertTo(unit, fromRectifier, toRectifier).Value;
                }
                else
                {
                    minValueFloat = minValue.ConvertTo(SystemUnitsProvider.Units.Degree, fromRectifier, toRectifier).Value;
                    maxValueFloat = maxValue.ConvertTo(SystemUnitsProvider.Units.Degree, fromRectifier, toRectifier).Value;                   
                }
            }
            else
            {
                throw new NotSupportedException(@"Series dimension type not supported.");
            }
            return new FloatRange(minValueFloat, maxValueFloat);
        }

        /// <summary>
        /// Notifies the changing of the alarm limits.
        /// </summary>
        private void NotifyFixedLimitAlarmRegionsChanged()
        {
            // With no subscribers nothing happens. Handlers run synchronously on the thread that
            // performed the refresh.
            FixedLimitAlarmRegionsChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Registers to all value axis events.
        /// </summary>
        private void RegisterValueAxisEvents()
        {
            // All three handlers only call RefreshAlarmLimits. Any event added here must also be
            // removed in UnregisterValueAxisEvents, or the axis stays referenced after Dispose.
            ValueAxis.UnitChanged += OnValueAxisUnitChanged;
            ValueAxis.RectifierChanged += OnValueAxisRectifierChanged;
            ValueAxis.ValueModeChanged += OnValueAxisValueModeChanged;
        }

        /// <summary>
        /// Unregisters to all value axis events.
        /// </summary>
        private void UnregisterValueAxisEvents()
        {
            // Must mirror RegisterValueAxisEvents exactly. Removing a handler that was never added
            // is harmless for .NET events.
            ValueAxis.UnitChanged -= OnValueAxisUnitChanged;
            ValueAxis.RectifierChanged -= OnValueAxisRectifierChanged;
            ValueAxis.ValueModeChanged -= OnValueAxisValueModeChanged;
        }

        #endregion

        #region Private Event Handler Methods

        /// <summary>
        /// Handles the value axis rectifier changed event.
        /// </summary>
        /// <param name="sender">Indicates what sent the event</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnValueAxisRectifierChanged(object sender, EventArgs eventArgs)
        {
            // The rectifier affects which dimensions share a common value, so the regions are
            // recomputed.
            RefreshAlarmLimits();
        }

        /// <summary>
        /// Handles the value mode changed event of the data entity.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnValueAxisValueModeChanged(object sender, EventArgs eventArgs)
        {
            // The value mode is passed to the alarm equality check and the region computation, so
            // the bands depend on it.
            RefreshAlarmLimits();
        }

        /// <summary>
        /// Handles the value axis unit changed event.
        /// </summary>
        /// <param name="sender">Indicates what sent the event</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnValueAxisUnitChanged(object sender, EventArgs eventArgs)
        {
            // Regions are expressed in the dimension unit, so a unit change requires a refresh.
            RefreshAlarmLimits();
        }


        #endregion
    }
}
