using System;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Concrete implementation of <see cref="IValueDimension"/> for a 3d chart class.
    /// </summary>
    public sealed class SurfaceValueDimension : SurfaceDimension, IValueDimension
    {
        /// <summary>
        /// Event being raised when the value dimension <b>Unit</b> property got changed.
        /// </summary>
        public event EventHandler UnitChanged;

        /// <summary>
        /// Event being raised when the value dimension <b>Rectifier</b> property got changed.
        /// </summary>
        public event EventHandler RectifierChanged;

        /// <summary>
        /// Event being raised when the value dimension <b>AngleConvention</b> property got changed.
        /// </summary>
        public event EventHandler AngleConventionChanged;

        /// <summary>
        /// Event being raised when the value dimension <b>ValueMode</b> property got changed.
        /// </summary>
        public event EventHandler ValueModeChanged;

        public event EventHandler SeriesModified;

        /// <summary>
        /// Event raised when the <see cref="AxisDisplayScale"/> property changes.
        /// </summary>
        public event EventHandler AxisDisplayScaleChanged;

        /// <summary>
        /// Event raised when the <see cref="UseDecibelsAutoReferenceLevel"/> property changes.
        /// </summary>
        public event EventHandler UseDecibelsAutoReferenceLevelChanged;

        /// <summary>
        /// Event raised when the <see cref="DecibelsManualReferenceLevel"/> property changes.
        /// </summary>
        public event EventHandler DecibelsManualReferenceLevelChanged;

        public event EventHandler DecimalPlacesChanged;

        #region Lock

        private readonly ReaderWriterLock m_lock = new ReaderWriterLock();
        private const int LOCK_TIMEOUT = -1;

        #endregion

        /// <summary>
        /// The member that hold the value axis displayed.
        /// </summary>
        private ValueAxis m_axis;

        /// <summary>
        /// Specifies how the value should be displayed.
        /// </summary>
        private ValueMode m_valueMode;

        /// <summary>
        /// The member that hold the unit displayed.
        /// </summary>
        private Unit m_unit;

        /// <summary>
        /// The member that hold the rectifier displayed.
        /// </summary>
        private Rectifier m_rectifier;

        /// <summary>
        /// The member that hold angle convention.
        /// </summary>
        private AngleConvention m_angleConvention;

        /// <summary>
        /// The member that hold the status of auto reference level computation.
        /// </summary>
        private bool m_useDecibelsAutoReferenceLevel;

        /// <summary>
        /// The member that hold the fixed reference level.
        /// </summary>
        private float m_decibelsManualReferenceLevel;

        /// <summary>
        /// The member that hold the axis display scale property.
        /// </summary>
        private AxisDisplayScale m_axisDisplayScale;

        /// <summary>
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public bool IsActive { get { return AxisSystemData?.Active ?? false; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceValueDimension"/> class.
        /// </summary>
        public SurfaceValueDimension(ISeriesDimensionFloat seriesDimension)
        {
            // The series dimension is dereferenced here, so a null argument throws before any
            // event is registered.
            SeriesDimensionFloat = seriesDimension;
            // The physical quantity is fixed at construction and is what the Unit setter checks
            // new units against.
            PhysicalQuantity = seriesDimension.PhysicalQuantity;
            m_unit = seriesDimension.Unit;
            m_rectifier = seriesDimension.Rectifier;
            m_angleConvention = seriesDimension.AngleConvention;
            // Every instance starts in engineering units whatever the series shows; ValueMode must
            // be set to change it.
            m_valueMode = ValueMode.EngineeringUnits;
            // Both bounds start as NaN so the range reads as unknown until UpdateRange fills it
            // from the surface.
            Range = new Lantaria.Common.Configuration.Range.FloatRange(float.NaN, float.NaN);

            // Registration comes last so no series handler runs against a half-built instance.
            RegisterSeriesDimensionEvents();
        }

        #region AxisDimension implementation

        /// <summary>
        /// Gets the series dimension.
        /// </summary>
        /// <value>The series dimension.</value>
        public override ISeriesDimension SeriesDimension { get { return SeriesDimensionFloat; } }

        public ISeriesDimensionFloat SeriesDimensionFloat { get; }

        /// <summary>
        /// Gets the axis.
        /// </summary>
        /// <value>The axis.</value>
        public override Axis Axis { get { return m_axis; } }

        /// <summary>
        /// Gets or sets the value axis.
        /// </summary>
        /// <value>The Y axis.</value>
        public ValueAxis ValueAxis
        {
            get { return m_axis; }
            set
            {

                // The old axis is read before it is replaced, so its decibel handlers can be
                // detached and no longer drive this dimension.
                var previousDecibelValueAxis = m_axis as DecibelValueAxis;
                UnregisterDecibelValueAxisEvents(previousDecibelValueAxis);

                // Detaching from the old axis and attaching to the new one keeps the dimension
                // listed on exactly one axis.
                m_axis?.RemoveValueDimension(this);
                m_axis = value;
                m_axis?.AddValueDimension(this);

                var valueAxis = m_axis as DecibelValueAxis;
                if (valueAxis != null)
                {
                    // The decibel settings are copied from the new axis before subscribing, so the
                    // dimension matches the axis even if it never raises a change.
                    AxisDisplayScale = valueAxis.AxisDisplayScale;
                    UseDecibelsAutoReferenceLevel = valueAxis.UseDecibelsAutoReferenceLevel;
                    DecibelsManualReferenceLevel = valueAxis.DecibelsManualReferenceLevel;
                    // Only the display scale and manual reference level are followed afterwards;
                    // the auto reference flag is copied once here and not kept in step.
                    RegisterDecibelValueAxisEvents(valueAxis);
                }
            }
        }

        /// <summary>
        /// Gets the physical quantity.
        /// </summary>
        /// <value>The physical quantity.</value>
        public PhysicalQuantity PhysicalQuantity { get; }
        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public Unit Unit
        {
            get { return m_unit; }
            set
            {
                // A unit must come from the same units group as the physical quantity; a null
                // unit, or a dimension with no quantity, skips the check.
                if (value != null && PhysicalQuantity != null && !value.UnitsGroup.Equals(PhysicalQuantity.UnitsGroup))
                {

                    throw new InvalidOperationException($"Unit {value} does not belong to {PhysicalQuantity} units group");
                }

                m_unit = value;
                // While the surface is inactive the unit is only kept locally and is pushed to the
                // series when the surface becomes active.
                if (Surface != null && Surface.Active)
                {
                    SeriesDimensionFloat.Unit = m_unit;
                }
            }
        }

        /// <summary>
        /// Gets the rectifier.
        /// </summary>
        /// <value>The rectifier.</value>
        public Rectifier Rectifier
        {
            get { return m_rectifier; }
            set
            {
                // The rectifier is stored without validation; SetRectifier may pass null here when
                // no compatible rectifier matches.
                m_rectifier = value;
                if (Surface != null && Surface.Active)
                {
                    SeriesDimensionFloat.Rectifier = m_rectifier;
                }
            }
        }

        /// <summary>
        /// Gets the angle convention
        /// </summary>
        /// <value>The angle convention.</value>
        public AngleConvention AngleConvention
        {
            get { return m_angleConvention; }
            set
            {
                m_angleConvention = value;
                if (Surface != null && Surface.Active)
                {
                    SeriesDimensionFloat.AngleConvention = m_angleConvention;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value mode.
        /// </summary>
        /// <value>
        /// The value mode.
        /// </value>
        public ValueMode ValueMode
        {
            get { return m_valueMode; }
            set
            {
                // Setting the current mode again does nothing, so the range is not recomputed and
                // no event is raised.
                if (value == m_valueMode) return;

                m_valueMode = value;
                // The range is recomputed before the notice so handlers read the range for the new
                // mode.
                InitializeValues();

                NotifyValueModeChanged();
            }
        }

        /// <summary>
        /// Gets the full display range.
        /// </summary>
        /// <value>
        /// The full display range.
        /// </value>
        public Lantaria.Common.Configuration.Range.FloatRange FullDisplayRange
        {
            get { return SeriesDimensionFloat.FullDisplayRange; }
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <value>
        /// The range.
        /// </value>
        public Lantaria.Common.Configuration.Range.FloatRange Range { get; }

        /// <summary>
        /// Gets the axis display scale for the Decibel value axis.
        /// </summary>
        /// <value>The axis display scale.</value>
        public AxisDisplayScale AxisDisplayScale
        {
            get { return m_axisDisplayScale; }
            // Private setter: the scale follows the decibel axis and is only set through ValueAxis
            // or its change handler.
            private set
            {
                if (m_axisDisplayScale == value) return;

                m_axisDisplayScale = value;
                NotifyAxisDisplayScaleChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use decibels auto reference level.
        /// </summary>
        /// <value>
        /// <c>true</c> if use decibels auto reference level; otherwise, <c>false</c>.
        /// </value>
        public bool UseDecibelsAutoReferenceLevel
        {
            get { return m_useDecibelsAutoReferenceLevel; }
            set
            {
                if (m_useDecibelsAutoReferenceLevel == value) return;
                m_useDecibelsAutoReferenceLevel = value;
                NotifyUseDecibelsAutoReferenceLevelChanged();
            }
        }

        /// <summary>
        /// Gets or sets the decibels manual level.
        /// </summary>
        /// <value>
        /// The decibels manual level.
        /// </value>
        public float DecibelsManualReferenceLevel
        {
            get { return m_decibelsManualReferenceLevel; }
            set
            {
                // Equals on boxed floats treats NaN as equal to NaN, so repeatedly setting NaN
                // raises the event only once.
                if (Equals(m_decibelsManualReferenceLevel, value)) return;
                m_decibelsManualReferenceLevel = value;
                NotifyDecibelsManualReferenceLevelChanged();
            }
        }

        /// <summary>
        /// Gets or sets decimal places for representation.
        /// </summary>
        /// <value>
        /// The decimal places.
        /// </value>
        public int DecimalPlaces
        {
            get
            {
                return SeriesDimensionFloat.DecimalPlaces;
            }
            set
            {
                SeriesDimensionFloat.DecimalPlaces = value;
            }
        }

        #endregion

        public override void HandleAxisSystemDataActiveStateChanged()
        {
            // On activation the locally kept settings are written back to the series, since the
            // setters skip this while inactive.
            if (Surface.Active)
            {
                SeriesDimensionFloat.Unit = m_unit;
                SeriesDimensionFloat.Rectifier = m_rectifier;
                SeriesDimensionFloat.AngleConvention = m_angleConvention;
            }
            base.HandleAxisSystemDataActiveStateChanged();
        }

        protected override void HandleAxisSystemDataSeriesModified()
        {
            NotifySeriesModified();
        }

        /// <summary>
        /// Initializing only recomputes the range; the cached unit, rectifier and angle convention
        /// are kept.
        /// </summary>
        protected override void InitializeValues()
        {
            UpdateRange();
        }

        protected override void ClearValues()
        {
        }

        public Lantaria.Common.Configuration.Range.FloatRange GetFullDisplayRange(Unit unit, Rectifier rectifier, AngleConvention angleConvention)
        {
            return SeriesDimensionFloat.GetFullDisplayRange(unit, rectifier, angleConvention);
        }

        /// <summary>
        /// Switches to a rectifier of the given family among those compatible with the current one;
        /// with no current rectifier nothing changes.
        /// </summary>
        public void SetRectifier(RectifierFamily rectifierFamily)
        {
            if (m_rectifier == null)
            {
                return;
            }
            // FirstOrDefault yields null when no compatible rectifier has the family, and that
            // null is stored as the rectifier.
            Rectifier = m_rectifier.CompatibleRectifiers.FirstOrDefault(r => r.Family.Equals(rectifierFamily));
        }

        public bool GetBaselineDeviationValue(double index, out float value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A surface dimension has no single value per index, so lookup always reports failure with
        /// a zero value.
        /// </summary>
        public bool GetValue(double index, out float value)
        {
            value = 0.0f;
            return false;
        }

        public IndexMode GetIndex(float newValue, out double index)
        {
            index = 0;
            return default(IndexMode);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Detaching is done under the write lock so it does not interleave with other locked
            // work on this instance.
            Lock.EnterWriteLock();
            try
            {
                UnregisterDecibelValueAxisEvents(ValueAxis as DecibelValueAxis);
                // Clearing the axis removes this dimension from the axis it was on.
                ValueAxis = null;
                UnregisterSeriesDimensionEvents();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        protected override void HandlePointsChanged()
        {
            UpdateRange();
        }

        protected override void HandleAllPointsRemoved()
        {
            UpdateRange();
        }

        private void RegisterSeriesDimensionEvents()
        {
            if (SeriesDimensionFloat == null) return;

            SeriesDimensionFloat.UnitChanged += OnSeriesDimensionUnitChanged;
            SeriesDimensionFloat.RectifierChanged += OnSeriesDimensionRectifierChanged;
            SeriesDimensionFloat.AngleConventionChanged += OnSeriesDimensionAngleConventionChanged;
            SeriesDimensionFloat.DecimalPlacesChanged += OnSeriesDimensionDecimalPlacesChanged;
        }

        private void UnregisterSeriesDimensionEvents()
        {
            if (SeriesDimensionFloat == null) return;

            SeriesDimensionFloat.UnitChanged -= OnSeriesDimensionUnitChanged;
            SeriesDimensionFloat.RectifierChanged -= OnSeriesDimensionRectifierChanged;
            SeriesDimensionFloat.AngleConventionChanged -= OnSeriesDimensionAngleConventionChanged;
            SeriesDimensionFloat.DecimalPlacesChanged -= OnSeriesDimensionDecimalPlacesChanged;
        }

        private void RegisterDecibelValueAxisEvents(DecibelValueAxis decibelValueAxis)
        {
            if (decibelValueAxis == null) return;

            decibelValueAxis.AxisDisplayScaleChanged += OnDecibelValueAxisAxisDisplayScaleChanged;
            decibelValueAxis.DecibelsManualReferenceLevelChanged += OnDecibelValueAxisDecibelsManualReferenceLevelChanged;
        }

        private void UnregisterDecibelValueAxisEvents(DecibelValueAxis decibelValueAxis)
        {
            if (decibelValueAxis == null) return;

            decibelValueAxis.AxisDisplayScaleChanged -= OnDecibelValueAxisAxisDisplayScaleChanged;
            decibelValueAxis.DecibelsManualReferenceLevelChanged -= OnDecibelValueAxisDecibelsManualReferenceLevelChanged;
        }

        private void NotifyValueModeChanged()
        {
            ValueModeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyUnitChanged()
        {
            UnitChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyRectifierChanged()
        {
            RectifierChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAngleConventionChanged()
        {
            AngleConventionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDecimalPlacesChanged()
        {
            DecimalPlacesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifySeriesModified()
        {
            SeriesModified?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAxisDisplayScaleChanged()
        {
            AxisDisplayScaleChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyUseDecibelsAutoReferenceLevelChanged()
        {
            UseDecibelsAutoReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDecibelsManualReferenceLevelChanged()
        {
            DecibelsManualReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The cache follows the series even while inactive, but range update and notice wait until
        /// the surface is active.
        /// </summary>
        private void OnSeriesDimensionUnitChanged(object sender, EventArgs args)
        {
            m_unit = SeriesDimensionFloat.Unit;
            if (!Surface.Active) return;

            UpdateRange();
            NotifyUnitChanged();
        }

        private void OnSeriesDimensionRectifierChanged(object sender, EventArgs args)
        {
            m_rectifier = SeriesDimensionFloat.Rectifier;
            if (!Surface.Active) return;

            UpdateRange();
            NotifyRectifierChanged();
        }

        private void OnSeriesDimensionAngleConventionChanged(object sender, EventArgs args)
        {
            m_angleConvention = SeriesDimensionFloat.AngleConvention;
            if (!Surface.Active) return;

            UpdateRange();
            NotifyAngleConventionChanged();
        }

        private void OnSeriesDimensionDecimalPlacesChanged(object sender, EventArgs eventArgs)
        {
            NotifyDecimalPlacesChanged();
        }

        private void OnDecibelValueAxisAxisDisplayScaleChanged(object sender, EventArgs e)
        {
            // The sender must be a DecibelValueAxis; this handler is only attached through
            // RegisterDecibelValueAxisEvents.
            AxisDisplayScale = ((DecibelValueAxis)sender).AxisDisplayScale;
        }

        private void OnDecibelValueAxisDecibelsManualReferenceLevelChanged(object sender, EventArgs e)
        {
            DecibelsManualReferenceLevel = ((DecibelValueAxis)sender).DecibelsManualReferenceLevel;
        }

        private void UpdateRange()
        {
            try
            {
                // A timeout of -1 waits indefinitely for the writer lock.
                m_lock.AcquireWriterLock(LOCK_TIMEOUT);
                float minimum, maximum;
                // Surface is null when InitializeValues calls this after the surface is set to
                // null; that is handled as no data, the NaN range of the constructor.
                if (Surface == null)
                {
                    lock (Range)
                    {
                        Range.SetRange(float.NaN, float.NaN, true);
                    }
                    return;
                }

                // Each value mode asks the surface for its own range, so a new ValueMode member
                // needs a case here or this throws.
                switch (ValueMode)
                {
                    case ValueMode.EngineeringUnits:
                        Surface.GetValueRange(SeriesDimensionFloat, out minimum, out maximum);
                        break;
                    case ValueMode.Fsd:
                        Surface.GetValueRangeFsd(SeriesDimensionFloat, out minimum, out maximum);
                        break;
                    case ValueMode.Decibels:
                        Surface.GetValueRangeDecibel(SeriesDimensionFloat, out minimum, out maximum);
                        break;
                    case ValueMode.DecibelsFsd:
                        Surface.GetValueRangeFsdDecibel(SeriesDimensionFloat, out minimum, out maximum);
                        break;
                    default:
                        throw new NotSupportedException($"Value mode {ValueMode} is not supported.");
                }

                // Range is also locked on its own, so readers that only lock Range see both bounds
                // set together.
                lock (Range)
                {
                    // The third argument is passed as true; its meaning depends on FloatRange.
                    Range.SetRange(minimum, maximum, true);
                }
            }
            finally
            {
                m_lock.ReleaseWriterLock();
            }
        }
    }
}
