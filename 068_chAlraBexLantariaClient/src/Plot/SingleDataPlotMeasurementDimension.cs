/*
 * Wraps one float series dimension and its PhysicalQuantityInfo for a single-data plot and raises
 * their change events again with this wrapper as sender. The constructor subscribes to two
 * series-dimension events and three PhysicalQuantityInfo events, and each incoming event is
 * relayed through a private Notify method. Unit, Rectifier and AngleConvention are read from the
 * series dimension on every access. BaseLineMode and ApplySlowRollCompensation are stored locally
 * and raise their own events only when the value actually changes. Dispose removes the
 * subscriptions from both sources.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// An object that holds all elements of a measurement dimension on single data objects, such as <see cref="ShaftCenterlineSingleDataPlotMeasurements"/>.
    /// </summary>
    public class SingleDataPlotMeasurementDimension : IDisposable
    {
        /// <summary>
        /// Raised when the <see cref="SeriesDimension.Unit"/>changed.
        /// </summary>
        public event EventHandler<SingleDataPlotMeasurementDimension, EventArgs> UnitChanged;

        /// <summary>
        /// Raised when the <see cref="SeriesDimension.Rectifier"/> changed.
        /// </summary>
        public event EventHandler<SingleDataPlotMeasurementDimension, EventArgs> RectifierChanged;

        /// <summary>
        /// Raised when the <see cref="PhysicalQuantityInfo"/>.<see cref="Lantaria.Client.PhysicalQuantityInfo.NumberManualFormattingEnabled"/> changed.
        /// </summary>
        public event EventHandler<SingleDataPlotMeasurementDimension, EventArgs> PhysicalQuantityInfoNumberManualFormattingEnabledChanged;

        /// <summary>
        /// Raised when the <see cref="PhysicalQuantityInfo"/>.<see cref="Lantaria.Client.PhysicalQuantityInfo.NumberOfDisplayedDecimals"/> changed.
        /// </summary>
        public event EventHandler<SingleDataPlotMeasurementDimension, EventArgs> PhysicalQuantityInfoNumberOfDisplayedDecimalsChanged;

        /// <summary>
        /// Raised when the <see cref="PhysicalQuantityInfo"/>.<see cref="Lantaria.Client.PhysicalQuantityInfo.IsInFullDisplayRange"/> changed.
        /// </summary>
        public event EventHandler<SingleDataPlotMeasurementDimension, EventArgs> PhysicalQuantityInfoIsInFullDisplayRangeChanged;

        /// <summary>
        /// The backing fields start at their defaults, the enum's zero value and false, and no
        /// event fires for these initial values.
        /// </summary>
        private BaselineMode m_baseLineMode;
        private bool m_applySlowRollCompensation;

        /// <summary>
        /// Gets the <see cref="PhysicalQuantityInfo"/>.
        /// </summary>
        public PhysicalQuantityInfo PhysicalQuantityInfo { get; }

        /// <summary>
        /// Gets the <see cref="SeriesDimension.Unit"/>.
        /// </summary>
        public Unit Unit { get { return SeriesDimension.Unit; } }

        /// <summary>
        /// Gets the <see cref="Client.Series.ISeriesDimensionFloat.Rectifier"/>.
        /// </summary>
        public Rectifier Rectifier { get { return SeriesDimension.Rectifier; } }

        /// <summary>
        /// Gets the <see cref="SeriesDimension.AngleConvention"/>.
        /// </summary>
        public AngleConvention AngleConvention { get { return SeriesDimension.AngleConvention; } }

        /// <summary>
        /// Gets the series dimension.
        /// </summary>
        public ISeriesDimensionFloat SeriesDimension { get; }

        /// <summary>
        /// Get the <see cref="BaselineMode"/>.
        /// </summary>
        public BaselineMode BaseLineMode
        {
            get
            {
                return m_baseLineMode;
            }
            set
            {
                // Equality guard: assigning the current mode again raises nothing, so a subscriber
                // such as ShaftCenterlineSingleDataPlotMeasurements refreshes only on a real
                // change.
                if (m_baseLineMode != value)
                {
                    m_baseLineMode = value;
                    NotifyBaseLineModeChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the slow roll compensation should be applied to this dimension.
        /// </summary>
        public bool ApplySlowRollCompensation
        {
            get
            {
                return m_applySlowRollCompensation;
            }
            set
            {
                // Same guard as BaseLineMode; for example, setting true twice, starting from
                // false, raises ApplySlowRollCompensationChanged once.
                if (m_applySlowRollCompensation != value)
                {
                    m_applySlowRollCompensation = value;
                    NotifyApplySlowRollCompensationChanged();
                }
            }
        }

        /// <summary>
        /// Can be set after construction with no check and no change event, so subscribers are not
        /// told when it is reassigned.
        /// </summary>
        public MeasurementDataType MeasurementDataType { get; set; }

        /// <summary>
        /// Raised when the <see cref="BaseLineMode"/> changed.
        /// </summary>
        public event EventHandler BaseLineModeChanged;

        /// <summary>
        /// Raised when the <see cref="ApplySlowRollCompensation"/> changed.
        /// </summary>
        public event EventHandler ApplySlowRollCompensationChanged;

        /// <summary>
        /// Both references are checked before anything is stored or subscribed, so a failed
        /// construction leaves no handler attached to either source.
        /// </summary>
        public SingleDataPlotMeasurementDimension(PhysicalQuantityInfo physicalQuantityInfo, ISeriesDimensionFloat seriesDimension, MeasurementDataType measurementDataType)
        {
            if (physicalQuantityInfo == null)
            {
                throw new ArgumentNullException(nameof(physicalQuantityInfo));
            }

            if (seriesDimension == null)
            {
                throw new ArgumentNullException(nameof(seriesDimension));
            }

            PhysicalQuantityInfo = physicalQuantityInfo;
            SeriesDimension = seriesDimension;
            MeasurementDataType = measurementDataType;
            // Subscribing here starts relaying as soon as the object exists; from then on both
            // sources hold references to this instance through the handlers until Dispose.
            RegisterSeriesDimensionEvents();
            RegisterPhysicalQuantityInfoEvents();
        }

        /// <summary>
        /// Only unsubscribes from the two sources; neither source is disposed, and handlers
        /// attached to this object's own events are not cleared.
        /// </summary>
        public void Dispose()
        {
            UnregisterSeriesDimensionEvents();
            UnregisterPhysicalQuantityInfoEvents();
        }

        /// <summary>
        /// The handlers are private instance methods, so the -= in UnregisterSeriesDimensionEvents
        /// removes the same delegates that were added here.
        /// </summary>
        private void RegisterSeriesDimensionEvents()
        {
            SeriesDimension.UnitChanged += OnSeriesDimensionUnitChanged;
            SeriesDimension.RectifierChanged += OnSeriesDimensionRectifierChanged;
        }

        private void UnregisterSeriesDimensionEvents()
        {
            SeriesDimension.UnitChanged -= OnSeriesDimensionUnitChanged;
            SeriesDimension.RectifierChanged -= OnSeriesDimensionRectifierChanged;
        }

        private void RegisterPhysicalQuantityInfoEvents()
        {
            PhysicalQuantityInfo.IsInFullDisplayRangeChanged += OnPhysicalQuantityInfoIsInFullDisplayRangeChanged;
            PhysicalQuantityInfo.NumberManualFormattingEnabledChanged += OnPhysicalQuantityInfoNumberManualFormattingEnabledChanged;
            PhysicalQuantityInfo.NumberOfDisplayedDecimalsChanged += OnPhysicalQuantityInfoNumberOfDisplayedDecimalsChanged;
        }

        private void UnregisterPhysicalQuantityInfoEvents()
        {
            PhysicalQuantityInfo.IsInFullDisplayRangeChanged -= OnPhysicalQuantityInfoIsInFullDisplayRangeChanged;
            PhysicalQuantityInfo.NumberManualFormattingEnabledChanged -= OnPhysicalQuantityInfoNumberManualFormattingEnabledChanged;
            PhysicalQuantityInfo.NumberOfDisplayedDecimalsChanged -= OnPhysicalQuantityInfoNumberOfDisplayedDecimalsChanged;
        }

        /// <summary>
        /// The null-conditional Invoke makes raising with no subscribers a no-op; this event and
        /// ApplySlowRollCompensationChanged use the plain EventHandler signature, so subscribers
        /// receive this object typed as object.
        /// </summary>
        private void NotifyBaseLineModeChanged()
        {
            BaseLineModeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyApplySlowRollCompensationChanged()
        {
            ApplySlowRollCompensationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The relayed events pass this wrapper as sender, not the series dimension, so one handler
        /// subscribed to several wrappers can tell them apart.
        /// </summary>
        private void NotifyUnitChanged()
        {
            UnitChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyRectifierChanged()
        {
            RectifierChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyPhysicalQuantityInfoIsInFullDisplayRangeChanged()
        {
            PhysicalQuantityInfoIsInFullDisplayRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyPhysicalQuantityInfoNumberManualFormattingEnabledChanged()
        {
            PhysicalQuantityInfoNumberManualFormattingEnabledChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyPhysicalQuantityInfoNumberOfDisplayedDecimalsChanged()
        {
            PhysicalQuantityInfoNumberOfDisplayedDecimalsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Drops the original sender and arguments; subscribers receive EventArgs.Empty, so nothing
        /// carried in the source's arguments is passed on.
        /// </summary>
        private void OnSeriesDimensionUnitChanged(object sender, EventArgs e)
        {
            NotifyUnitChanged();
        }

        private void OnSeriesDimensionRectifierChanged(object sender, EventArgs e)
        {
            NotifyRectifierChanged();
        }

        private void OnPhysicalQuantityInfoIsInFullDisplayRangeChanged(object sender, EventArgs e)
        {
            NotifyPhysicalQuantityInfoIsInFullDisplayRangeChanged();
        }

        /// <summary>
        /// The three PhysicalQuantityInfo relays follow the same pattern; of these three,
        /// ShaftCenterlineSingleDataPlotMeasurements subscribes only to the full-display-range
        /// relay.
        /// </summary>
        private void OnPhysicalQuantityInfoNumberManualFormattingEnabledChanged(object sender, EventArgs e)
        {
            NotifyPhysicalQuantityInfoNumberManualFormattingEnabledChanged();
        }

        private void OnPhysicalQuantityInfoNumberOfDisplayedDecimalsChanged(object sender, EventArgs e)
        {
            NotifyPhysicalQuantityInfoNumberOfDisplayedDecimalsChanged();
        }
    }
}
