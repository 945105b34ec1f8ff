/*
 * Keeps a vertical plot axis in step with the value dimensions attached to it, and derives the
 * axis's physical quantity, unit, rectifier family, angle convention and value mode from them.
 * Adding or removing a dimension (under the static dimensions lock) recomputes these shared
 * properties, then the auto range, the full display range and the decimal places, and raises the
 * change events. Four FloatRange fields hold the axis state: manual, full display, actual range
 * and view. Their change events drive each other: a manual or full-display change is copied into
 * the range when that end's scale mode uses it, and a range or view change recomputes the zoom
 * range and decimal places before the base notifications fire. Zoom methods move the view range
 * inside the range, and XML read/write persists the settings and reapplies the scale modes after
 * loading.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Vertical axis in the <see cref="PlotModel"/> components.
    /// </summary>
    public partial class ValueAxis : Axis
    {
        #region Constants

        /// <summary>
        /// Element and attribute names used by both ReadXml and WriteXml, so a saved axis reads
        /// back with the same keys.
        /// </summary>
        private const string XML_ELEMENT_VALUE_AXIS = "ValueAxis";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_MIN_MANUAL_RANGE = "MinManualRange";
        private const string XML_ATTRIBUTE_MAX_MANUAL_RANGE = "MaxManualRange";
        private const string XML_ATTRIBUTE_VALUE_MODE = "ValueMode";
        private const string XML_ATTRIBUTE_FSD_VALUE_MODE_FORCED = "FsdValueModeForced";
        private const string XML_ATTRIBUTE_IS_NO_CONVERSION = "IsNoConversion";
        private const string XML_ATTRIBUTE_PHYSICAL_QUANTITY = "PhysicalQuantity";
        private const string XML_ATTRIBUTE_AXIS_INVERTED = "AxisInverted";
        private const string XML_ATTRIBUTE_AXIS_DISPLAY_SCALE = "AxisDisplayScale";
        private const string XML_ATTRIBUTE_CURVE_FORMAT = "CurveFormat";

        /// <summary>
        /// When zooming out would make the view at least this fraction of the full range, ZoomOut
        /// resets the view instead of keeping a near-complete zoom.
        /// </summary>
        private const float  RESET_ZOOM_FACTOR = 0.9999f;
        /// <summary>
        /// Smallest view width that SetViewRange enforces when the change is propagated to
        /// synchronised axes.
        /// </summary>
        private const float  MIN_VIEW_RANGE_SIZE = 0.0001f;

        #endregion

        /// <summary>
        /// Dimensions shown on this axis; every read or write goes through the static
        /// _dimensionsLock.
        /// </summary>
        private readonly List<IValueDimension> _valueDimensions;
        private AngleConvention _angleConvention;
        private ValueMode _valueMode;
        private CurveFormat _curveFormat;
        private Unit _unit;
        private RectifierFamily _rectifierFamily;
        /// <summary>
        /// Part of the range actually on screen: the overlap of the view range with the range, or a
        /// zero-width range at Range.Min when the view covers the whole range (see
        /// UpdateZoomRange).
        /// </summary>
        private readonly FloatRange _zoomRange;

        /// <summary>
        /// When set, SetAutoRange hands auto-scaling to this manager instead of taking the union of
        /// the dimension ranges.
        /// </summary>
        private IValueAxisAutoScaleManager _valueAxisAutoScaleManager;

        /// <summary>
        /// Custom labels keyed by their generated Id, guarded by the static _customLabelsLock.
        /// </summary>
        private readonly Dictionary<Guid, ValueAxisCustomLabel> _customLabels;

        /// <summary>
        /// Both locks are static, so every ValueAxis instance shares them; they allow recursion
        /// because setters called while a lock is held take it again.
        /// </summary>
        private static readonly ReaderWriterLockSlim _customLabelsLock;
        private static readonly ReaderWriterLockSlim _dimensionsLock;

        /// <summary>
        /// Set when AddValueDimension switched the axis to an FSD mode because a dimension had a
        /// different physical quantity; RemoveValueDimension uses it to switch back, and it is also
        /// persisted to XML.
        /// </summary>
        private bool _fsdValueModeForced;

        private AxisDisplayScale _valueDisplayScale;

        /// <summary>
        /// Bounds chosen by the user. NaN on either end means "not yet set", and the ManualRange
        /// getter fills it from the full display range.
        /// </summary>
        protected readonly FloatRange m_manualRange;
        /// <summary>
        /// Union of the dimensions' full display ranges in engineering or decibel mode, or the
        /// static [0, 100] range in the FSD modes.
        /// </summary>
        protected readonly FloatRange m_fullDisplayRange;
        /// <summary>
        /// The axis range that the scale modes produce: each end comes from Auto, FullDisplayRange
        /// or Manual.
        /// </summary>
        protected readonly FloatRange m_range;
        /// <summary>
        /// The requested zoom window; zero width means "not zoomed".
        /// </summary>
        protected readonly FloatRange m_viewRange;

        /// <summary>
        /// Serialises SetAutoRange, which can be reached from the dimension events, the manager
        /// events and the scale mode setters.
        /// </summary>
        private readonly object _autoRangeLock = new object();

        #region Events

        /// <summary>
        /// Event handler that is raised whenever <see cref="Unit"/> changes.
        /// </summary>
        public event EventHandler UnitChanged;

        /// <summary>
        /// Event handler that is raised whenever <see cref="RectifierFamily"/> changes.
        /// </summary>
        public event EventHandler RectifierChanged;

        /// <summary>
        /// Event handler that is raised whenever <see cref="AngleConvention"/> changes.
        /// </summary>
        public event EventHandler AngleConventionChanged;

        /// <summary>
        /// Event handler that is raised whenever <see cref="ValueMode"/> changes.
        /// </summary>
        public event EventHandler ValueModeChanged;

        /// <summary>
        /// Event handler that is raised whenever <see cref="AxisDisplayScale"/> changes.
        /// </summary>
        public event EventHandler AxisDisplayScaleChanged;

        /// <summary>
        /// Event handler that is raised whenever a custom label is added.
        /// </summary>
        public event EventHandler<ValueAxis, ValueAxisCustomLabelEventArgs> CustomLabelAdded;

        /// <summary>
        /// Event handler that is raised whenever a custom label is removed.
        /// </summary>
        public event EventHandler<ValueAxis, ValueAxisCustomLabelEventArgs> CustomLabelRemoved;

        /// <summary>
        /// Event handler that is raised whenever all custom labels are removed.
        /// </summary>
        public event EventHandler<ValueAxis, EventArgs> AllCustomLabelsRemoved;

        /// <summary>
        /// Event handler that is raised whenever the number of decimal places displayed on the axis changes.
        /// </summary>
        public event EventHandler<ValueAxis, EventArgs> DecimalPlacesChanged;

        /// <summary>
        /// Event handler that is raised whenever the full display range changes.
        /// </summary>
        public event EventHandler FullDisplayRangeChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Class constructor.
        /// <seealso cref="ValueAxis"/>
        /// </summary>
        /// <param name="plotModel">The plot model.</param>
        public ValueAxis(PlotModel plotModel) : base(plotModel)
        {
            // Defaults: conversion blocked and FSD not forced. The manual range is left NaN so it
            // can be filled lazily later.
            IsNoConversion = true;
            _fsdValueModeForced = false;
            _valueDimensions = new List<IValueDimension>();
            m_manualRange = new FloatRange(float.NaN, float.NaN);
            // The default min is float.MaxValue and the default max is float.MinValue, so the
            // range starts with min above max until a scale mode or dimension sets it.
            m_range = new FloatRange(GetDefaultMinValue(), GetDefaultMaxValue());
            m_fullDisplayRange = new FloatRange(0, 0);
            _customLabels = new Dictionary<Guid, ValueAxisCustomLabel>();
            m_viewRange = new FloatRange(0, 0);
            _zoomRange = new FloatRange(0, 0);
            // Runs before the range events are registered, so setting the initial decimal places
            // raises no range notifications; _zoomRange and m_range must already exist because
            // SetDecimalPlaces reads them.
            SetDecimalPlaces();
            // Subscriptions come last so that none of the handlers runs while the fields above are
            // still being created.
            RegisterManualRangeEvents();
            RegisterRangeEvents();
            RegisterViewRangeEvents();
            RegisterZoomRangeEvents();
            RegisterFullDisplayRangeEvents();
        }

        static ValueAxis()
        {
            // SupportsRecursion lets a thread that already holds the write lock, as in
            // AddValueDimension, take the read lock again through setters such as ValueMode or
            // through HandleUnitChanged.
            _customLabelsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            _dimensionsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            // Range used as the full display range in the Fsd and DecibelsFsd modes.
            FdrFullDisplayRange = new FloatRange(0.0f, 100.0f);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Value dimensions associated with the value axis.
        /// </summary>
        internal IEnumerable<IValueDimension> ValueDimensions
        {
            get
            {
                _dimensionsLock.EnterReadLock();
                try
                {
                    // Returns a copy, so callers can enumerate it after the read lock is released
                    // even if dimensions are added or removed meanwhile.
                    return _valueDimensions.ToArray();
                }
                finally
                {
                    _dimensionsLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Lock on <see cref="PlotModel"/> for value dimensions iteration.
        /// </summary>
        public ReaderWriterLockSlim DimensionsLock => _dimensionsLock;

        /// <summary>
        /// Axis inverted flag.
        /// Is not nullable. 
        /// </summary>
        public bool AxisInverted { get; set; }

        /// <summary>
        /// Gets or sets the value axis range manager.
        /// </summary>
        public IValueAxisAutoScaleManager ValueAxisAutoScaleManager
        {
            get { return _valueAxisAutoScaleManager; }
            set
            {
                // Assigning the same manager again changes nothing and avoids a duplicate event
                // subscription.
                if (_valueAxisAutoScaleManager == value)
                {
                    return;
                }
                // Detaches from the old manager before replacing it, so range changes from that
                // manager no longer trigger SetAutoRange here.
                if (_valueAxisAutoScaleManager != null && _valueAxisAutoScaleManager != value)
                {
                    UnregisterValueAxisAutoScaleManagerEvents();
                }
                _valueAxisAutoScaleManager = value;
                RegisterValueAxisAutoScaleManagerEvents();
            }
        }

        /// <inheritdoc />
        public override bool FullyDisplayed
        {
            // The axis counts as fully displayed whenever the zoom range is not valid, which
            // UpdateZoomRange ensures by collapsing it when the view covers the whole range.
            get { return !_zoomRange.IsValid; }
        }

        /// <summary>
        /// Defines the axis type.
        /// </summary>
        public override AxisType Type
        {
            get { return AxisType.ValueAxis; }
        }

        /// <inheritdoc />
        public override IEnumerable<IDimension> Dimensions
        {
            get { return ValueDimensions; }
        }

        /// <summary>
        /// Its value type.
        /// </summary>
        public PhysicalQuantity PhysicalQuantity { get; private set; }

        /// <summary>
        /// Unit.
        /// </summary>
        public Unit Unit
        {
            get { return _unit; }
            set
            {
                // A non-null unit must belong to the units group of the axis physical quantity,
                // and is then pushed to every dimension. A null unit skips both the check and the
                // push but still recomputes the ranges and notifies.
                _unit = value;
                if (value != null)
                {
                    if (PhysicalQuantity == null)
                    {
                        throw new InvalidOperationException($"Setting {value} but axis physical quantity is null");
                    }
                    // Example: if the axis quantity has a voltage units group, setting a current
                    // unit throws here.
                    if (!value.UnitsGroup.Equals(PhysicalQuantity.UnitsGroup))
                    {
                        throw new InvalidOperationException($"{value} is not in the axis units group {PhysicalQuantity}");
                    }
                    // Dimension units are changed under the read lock; each dimension's own
                    // UnitChanged then reaches OnValueDimensionUnitChanged, which returns early
                    // because the units already match.
                    _dimensionsLock.EnterReadLock();
                    try
                    {
                        foreach (var valueDimension in _valueDimensions)
                        {
                            valueDimension.Unit = value;
                        }
                    }
                    finally
                    {
                        _dimensionsLock.ExitReadLock();
                    }
                }
                // Order matters: the full display range depends on the new unit, then
                // HandleUnitChanged reruns the auto range with the dimensions' converted ranges,
                // and listeners are told last.
                ComputeAndSetFullDisplayRange();
                HandleUnitChanged();
                NotifyUnitChanged();
            }
        }

        /// <summary>
        /// Rectifier family.
        /// </summary>
        public RectifierFamily RectifierFamily
        {
            get { return _rectifierFamily; }
            set
            {
                _rectifierFamily = value;

                _dimensionsLock.EnterReadLock();
                try
                {
                    // With no family, each dimension that has a series goes back to that series'
                    // preferred rectifier; dimensions without a series keep their rectifier.
                    if (value == null)
                    {
                        foreach (var valueDimension in _valueDimensions.Where(vd => vd.SeriesDimensionFloat != null))
                        {
                            valueDimension.Rectifier = valueDimension.SeriesDimensionFloat.PreferredRectifier;
                        }
                    }
                    else
                    {
                        // With a family, every dimension picks its rectifier through SetRectifier.
                        foreach (var valueDimension in _valueDimensions)
                        {
                            valueDimension.SetRectifier(value);
                        }
                    }
                }
                finally
                {
                    _dimensionsLock.ExitReadLock();
                }

                // The full display range depends on the rectifier, so it is recomputed before
                // RectifierChanged is raised.
                ComputeAndSetFullDisplayRange();
                NotifyRectifierChanged();
            }
        }

        /// <summary>
        /// Preferred rectifier family for the dimensions.
        /// Defined only if all of the dimensions have the same preferred rectifier family.
        /// </summary>
        public RectifierFamily PreferredRectifierFamily
        {
            get
            {
                _dimensionsLock.EnterReadLock();
                try
                {
                    // Returns null if there are no dimensions, or if any dimension lacks a series
                    // or a preferred rectifier.
                    if (_valueDimensions == null
                        || !_valueDimensions.Any()
                        || _valueDimensions.Any(d => d.SeriesDimensionFloat?.PreferredRectifier == null))
                    {
                        return null;
                    }

                    var seriesWithPreferredRectifier = _valueDimensions.Where(d => d.SeriesDimensionFloat.PreferredRectifier != null);

                    // All dimensions must share exactly one family. Example: two series preferring
                    // families A and A return A; A and B return null.
                    var familyCount = seriesWithPreferredRectifier.Select(d => d.SeriesDimensionFloat.PreferredRectifier.Family).Distinct().Count();
                    if (familyCount != 1)
                    {
                        return null;
                    }
                    return seriesWithPreferredRectifier.First().SeriesDimensionFloat.PreferredRectifier.Family;
                }
                finally
                {
                    _dimensionsLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Angle convention.
        /// </summary>
        public AngleConvention AngleConvention
        {
            get { return _angleConvention; }
            set
            {
                _angleConvention = value;

                _dimensionsLock.EnterReadLock();
                try
                {
                    foreach (var valueDimension in _valueDimensions)
                    {
                        valueDimension.AngleConvention = value;
                    }
                }
                finally
                {
                    _dimensionsLock.ExitReadLock();
                }

                ComputeAndSetFullDisplayRange();
                NotifyAngleConventionChanged();
            }
        }

        /// <summary>
        /// Indicates to the user shouldn't add another series with a different family to this axis.
        /// </summary>
        public bool IsNoConversion { get; set; }

        /// <summary>
        /// Value mode.
        /// </summary>
        public ValueMode ValueMode
        {
            get { return _valueMode; }
            set
            {
                _dimensionsLock.EnterReadLock();
                try
                {
                    // Engineering units need one common physical quantity. A dimension with a null
                    // quantity counts as its own group, so mixing null and a real quantity also
                    // throws.
                    if (value == ValueMode.EngineeringUnits)
                    {
                        if (_valueDimensions.GroupBy(cd => cd.PhysicalQuantity).Count() > 1)
                        {
                            throw new InvalidOperationException("Cannot define an axis shared by multiple PhysicalQuantities as eng units");
                        }
                    }
                    _valueMode = value;
                    // The mode is pushed to each dimension while the lock is held; each
                    // dimension's ValueModeChanged then reaches OnValueDimensionValueModeChanged,
                    // which accepts it because _valueMode is already updated.
                    foreach (var valueDimension in _valueDimensions)
                    {
                        valueDimension.ValueMode = value;
                    }

                    // Called inside the read lock; this works because the lock allows recursion.
                    // It also updates m_range ends that use the FullDisplayRange scale mode.
                    ComputeAndSetFullDisplayRange();
                }
                finally
                {
                    _dimensionsLock.ExitReadLock();
                }

                // Raised on every assignment, even when the mode is unchanged, and outside the
                // lock so handlers may take the dimensions lock themselves.
                NotifyValueModeChanged();
            }
        }

        /// <summary>
        /// The display scale of the axis.
        /// </summary>
        public AxisDisplayScale AxisDisplayScale
        {
            get { return _valueDisplayScale; }
            set
            {
                // The value is stored under the dimensions lock and the event is raised on every
                // assignment, without comparing to the previous scale.
                _dimensionsLock.EnterReadLock();
                try
                {
                    _valueDisplayScale = value;
                }
                finally
                {
                    _dimensionsLock.ExitReadLock();
                }
                NotifyAxisDisplayScaleChanged();
            }
        }

        /// <summary>
        /// The curves format of the axis.
        /// </summary>
        public CurveFormat CurveFormat
        {
            get => _curveFormat;
            set
            {
                // Unlike most setters here, assigning the same format returns early and no event
                // is raised.
                if (_curveFormat == value)
                {
                    return;
                }
                _curveFormat = value;
                _dimensionsLock.EnterReadLock();
                try
                {
                    // Only curve dimensions carry a curve format; other dimension types are left
                    // as they are.
                    foreach (var curveValueDimension in _valueDimensions.OfType<CurveValueDimension>())
                    {
                        curveValueDimension.CurveFormat = value;
                    }
                }
                finally
                {
                    _dimensionsLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// The manual range. May be <c>null</c> or be partially NaN if the value axis scale is not manual.
        /// The manual range reflects the value displayed whenever setting any of the scale modes to <see cref="ScaleMode.Manual"/>:
        /// </summary>
        public IReadOnlyFloatRange ManualRange
        {
            get
            {
                // Lazy fill: each NaN end is copied from the full display range on read. Example:
                // manual [NaN, 50] with full display [0, 100] becomes [0, 50].
                var minAlmostEqualsNaN = float.IsNaN(m_manualRange.Min);
                var maxAlmostEqualsNaN = float.IsNaN(m_manualRange.Max);
                if (minAlmostEqualsNaN || maxAlmostEqualsNaN)
                {
                    // If the full display range is not valid, the NaN ends stay as they are and
                    // are returned unchanged.
                    var fullDisplayRange = m_fullDisplayRange;
                    if (fullDisplayRange != null && fullDisplayRange.IsValid)
                    {
                        if (minAlmostEqualsNaN)
                        {
                            m_manualRange.Min = fullDisplayRange.Min;
                        }
                        if (maxAlmostEqualsNaN)
                        {
                            m_manualRange.Max = fullDisplayRange.Max;
                        }
                    }
                }

                // Callers get a read-only view, so changes must go through ManualRangeMin/Max or
                // SetManualRange, where the manual-range handlers pick them up.
                return m_manualRange.ReadOnlyRange;
            }
        }

        /// <summary>
        /// Sets the range minimum value.
        /// </summary>
        public float ManualRangeMin
        {
            // Writing an end raises MinChanged or MaxChanged; if that end is in Manual scale mode,
            // the handler copies it into the axis range.
            set { m_manualRange.Min = value; }
        }

        /// <summary>
        /// Sets the range maximum value.
        /// </summary>
        public float ManualRangeMax
        {
            set { m_manualRange.Max = value; }
        }

        /// <summary>
        /// The family's full display range.
        /// </summary>
        public static IReadOnlyFloatRange FdrFullDisplayRange { get; }

        /// <summary>
        /// The complete range available to display this axis' current unit, rectifier and angle convention.
        /// It's the full range of the series displayed on this axis.
        /// </summary>
        public IReadOnlyFloatRange FullDisplayRange
        {
            get { return m_fullDisplayRange.ReadOnlyRange; }
        }

        /// <summary>
        /// The axis minimum and maximum values.
        /// Based on the <see cref="ScaleMode"/>.
        /// </summary>
        public IReadOnlyFloatRange Range
        {
            get { return m_range.ReadOnlyRange; }
        }

        /// <summary>
        /// The axis minimum value.
        /// Based on the <see cref="ScaleMode"/>.
        /// </summary>
        public float RangeMin
        {
            // Direct writes to the range; a later scale mode change or auto refresh can overwrite
            // them.
            set { m_range.Min = value; }
        }

        /// <summary>
        /// The axis maximum value.
        /// Based on the <see cref="ScaleMode"/>.
        /// </summary>
        public float RangeMax
        {
            set { m_range.Max = value; }
        }

        /// <summary>
        /// The range that is displayed when zoomed in. It can be smaller than Axis.Range.
        /// </summary>
        public IReadOnlyFloatRange ViewRange
        {
            get { return m_viewRange.ReadOnlyRange; }
        }

        /// <summary>
        /// Collection of custom labels.
        /// </summary>
        public IEnumerable<ValueAxisCustomLabel> CustomLabels
        {
            get
            {
                _customLabelsLock.EnterReadLock();
                try
                {
                    return _customLabels.Values.ToArray();
                }
                finally
                {
                    _customLabelsLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// The ticks decimal places count.
        /// </summary>
        public int DecimalPlaces { get; private set; }

        /// <summary>
        /// Zoom ranges.
        /// </summary>
        public IReadOnlyFloatRange ZoomRange
        {
            get { return _zoomRange.ReadOnlyRange; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds a value dimension to this axis dimension.
        /// </summary>
        /// <param name="valueDimension">Value Dimension to add.</param>
        public void AddValueDimension(IValueDimension valueDimension)
        {
            if (valueDimension == null)
            {
                throw new ArgumentNullException(nameof(valueDimension));
            }

            // Events are decided inside the lock but raised after it is released, so handlers
            // never run while the write lock is held.
            var unitChanged = false;
            
            var rectifierFamilyChanged = false;
            var angleConventionChanged = false;
            _dimensionsLock.EnterWriteLock();
            try
            {
                // Adding the same dimension twice is rejected, so each dimension's events are
                // registered only once.
                if (_valueDimensions.Contains(valueDimension))
                {
                    throw new InvalidOperationException("The specified dimension is already there");
                }

                // A new curve dimension takes the axis's curve format before it is added.
                if (valueDimension is CurveValueDimension curveValueDimension)
                {
                    curveValueDimension.CurveFormat = CurveFormat;
                }

                // How the dimension joins depends on the axis mode: engineering and decibel axes
                // need one shared physical quantity, while FSD axes accept any dimension.
                switch (_valueMode)
                {
                    case ValueMode.EngineeringUnits:
                    case ValueMode.Decibels:
                        // The first dimension defines the axis: the axis copies its quantity,
                        // unit, rectifier family and angle convention instead of imposing its own.
                        if (_valueDimensions.Count == 0)
                        {
                            valueDimension.ValueMode = _valueMode;
                            _valueDimensions.Add(valueDimension);
                            GetPropertiesFromDimensions();

                            // HandleUnitChanged runs inside the write lock; its SetAutoRange takes
                            // the read lock recursively.
                            if (Unit != null)
                            {
                                HandleUnitChanged();
                                unitChanged = true;
                            }

                            // These events are raised after the lock only when the derived value
                            // is non-null.
                            rectifierFamilyChanged = RectifierFamily != null;
                            angleConventionChanged = AngleConvention != null;
                        }
                        else
                        {
                            // The axis quantity is null when the current dimensions disagree or
                            // have none, in which case no conflict is detected.
                            var axisPhysicalQuantity = GetPhysicalQuantityFromDimensions();
                            if (valueDimension.PhysicalQuantity != null
                                && axisPhysicalQuantity != null
                                && !valueDimension.PhysicalQuantity.Equals(axisPhysicalQuantity))
                            {
                                // Example: adding a current dimension to a voltage axis in
                                // EngineeringUnits switches the whole axis to Fsd, or DecibelsFsd
                                // from Decibels, and marks the switch as forced so it can be
                                // reversed on removal.
                                ValueMode = _valueMode == ValueMode.EngineeringUnits ? ValueMode.Fsd : ValueMode.DecibelsFsd;
                                _fsdValueModeForced = true;
                                valueDimension.ValueMode = ValueMode;
                            }
                            else
                            {
                                // Same quantity: the dimension takes the axis mode and the common
                                // unit of the existing dimensions, or null if they disagree on
                                // units.
                                valueDimension.ValueMode = _valueMode;
                                var unit = GetUnitFromDimensions();
                                valueDimension.Unit = unit;
                            }
                            _valueDimensions.Add(valueDimension);
                            GetPropertiesFromDimensions();
                        }

                        break;

                    // In FSD modes any physical quantity may join; the dimension only adopts the
                    // mode.
                    case ValueMode.Fsd:
                    case ValueMode.DecibelsFsd:
                        valueDimension.ValueMode = _valueMode;
                        _valueDimensions.Add(valueDimension);
                        GetPropertiesFromDimensions();
                        break;

                    // Any other mode is refused before the dimension is added or its events are
                    // registered.
                    default:
                        throw new InvalidOperationException($"Not supported {_valueMode}");
                }

                // Events are registered only after a successful add, so a rejected dimension
                // leaves no handlers attached.
                RegisterValueDimensionEvents(valueDimension);
            }
            finally
            {
                _dimensionsLock.ExitWriteLock();
            }

            // These notifications match the properties that GetPropertiesFromDimensions may have
            // changed for the first dimension.
            if (unitChanged)
            {
                NotifyUnitChanged();
            }
            if (rectifierFamilyChanged)
            {
                NotifyRectifierChanged();
            }
            if (angleConventionChanged)
            {
                NotifyAngleConventionChanged();
            }

            // With the new dimension in place, the auto range and full display range are
            // recomputed, the subclass hook runs, and the dimension receives the current decimal
            // places before DimensionAdded is raised.
            SetAutoRange();
            ComputeAndSetFullDisplayRange();
            HandleValueDimensionAdded();
            valueDimension.DecimalPlaces = DecimalPlaces;

            NotifyDimensionAdded(valueDimension);
        }

        /// <summary>
        /// Remove the value dimension from the dimension.
        /// </summary>
        /// <param name="valueDimension">Dimension to remove</param>
        public void RemoveValueDimension(IValueDimension valueDimension)
        {
            if (valueDimension == null)
            {
                throw new ArgumentNullException(nameof(valueDimension));
            }

            _dimensionsLock.EnterWriteLock();
            try
            {
                // Removing a dimension that is not on this axis throws before anything is changed.
                if (!_valueDimensions.Contains(valueDimension))
                {
                    throw new InvalidOperationException("The specified dimension isn't there");
                }

                // The dimension is unsubscribed first, so changes to it during the rest of the
                // removal are ignored.
                UnregisterValueDimensionEvents(valueDimension);
                _valueDimensions.Remove(valueDimension);

                // Non-null only when all remaining dimensions share one non-null quantity; an
                // empty axis or a mix of quantities keeps the forced FSD mode.
                var axisPhysicalQuantity = GetPhysicalQuantityFromDimensions();
                if (_fsdValueModeForced && axisPhysicalQuantity != null)
                {
                    // Reverses the forced switch made in AddValueDimension: Fsd goes back to
                    // EngineeringUnits and DecibelsFsd to Decibels. The ValueMode setter is called
                    // under the write lock, and the recursive lock policy allows this.
                    switch (ValueMode)
                    {
                        case ValueMode.Fsd:
                            ValueMode = ValueMode.EngineeringUnits;
                            break;
                        case ValueMode.DecibelsFsd:
                            ValueMode = ValueMode.Decibels;
                            break;
                        default:
                            throw new InvalidOperationException($"Cannot force {ValueMode} (valueMode mode)");
                    }
                    _fsdValueModeForced = false;
                }

                // The series' decimal places go back to their defaults only when no value axis in
                // the plot still shows a dimension of that series.
                var seriesDimensionFloat = valueDimension.SeriesDimensionFloat;
                if (seriesDimensionFloat != null)
                {
                    if (PlotModel.GetAxes(true).OfType<ValueAxis>().SelectMany(a => a.ValueDimensions).All(vd => vd.SeriesDimensionFloat != seriesDimensionFloat))
                    {
                        seriesDimensionFloat.SetDefaultDecimalPlaces();
                    }
                }

                // With no dimensions left, the previous quantity, unit, rectifier family and angle
                // convention are kept rather than cleared.
                if (_valueDimensions.Any())
                {
                    GetPropertiesFromDimensions();
                }
            }
            finally
            {
                _dimensionsLock.ExitWriteLock();
            }

            // These run after the lock is released, in the same order as in AddValueDimension,
            // ending with DimensionRemoved.
            SetAutoRange();
            ComputeAndSetFullDisplayRange();
            HandleValueDimensionRemoved();
            NotifyDimensionRemoved(valueDimension);
        }

        /// <summary>
        /// The complete range available to display the specified unit and rectifier.
        /// It's the full range of the series displayed on this axis.
        /// </summary>
        public FloatRange GetFullDisplayRange(Unit unit, Rectifier rectifier, AngleConvention angleConvention)
        {
            // Unlike ComputeAndSetFullDisplayRange, this computes a range for a unit, rectifier
            // and angle convention passed in by the caller, and does not store it.
            switch (_valueMode)
            {
                case ValueMode.EngineeringUnits:
                    _dimensionsLock.EnterReadLock();
                    try
                    {
                        // Union of the dimensions' non-null ranges, or null if none gives one.
                        // Example: [0, 10] and [-2, 5] give [-2, 10].
                        var rs = _valueDimensions.Select(d => d.GetFullDisplayRange(unit, rectifier, angleConvention)).Where(r => r != null);
                        return !rs.Any()
                            ? null
                            : new FloatRange(rs.Min(r => r.Min), rs.Max(r => r.Max));
                    }
                    finally
                    {
                        _dimensionsLock.ExitReadLock();
                    }
                // FSD has no unit-dependent range, so null is returned.
                case ValueMode.Fsd:
                    return null;

                // Decibels and DecibelsFsd also reach this throw.
                default:
                    throw new InvalidOperationException($"Not supported {_valueMode} (valueMode mode)");
            }
        }

        /// <summary>
        /// Get the dimensions range.
        /// </summary>
        /// <param name="minValue">the minimum value.</param>
        /// <param name="maxValue">the maximum value.</param>
        public void GetDimensionsRange(out float minValue, out float maxValue)
        {
            // Accumulates the union over the dimensions that are active and have a range that is
            // valid or empty; the others are skipped.
            float? dimensionsRangeMin = null;
            float? dimensionsRangeMax = null;
            var hasVisibleDimensions = false;
            try
            {
                _dimensionsLock.EnterReadLock();
                foreach (var axisDimension in _valueDimensions.Where(d =>
                {
                    if (d.AxisSystemData.Active)
                    {
                        var dr = d.Range;
                        return dr != null && dr.IsValidOrEmpty;
                    }
                    return false;
                }))
                {
                    // Example: active dimensions [0, 10] and [-5, 3] give min -5 and max 10.
                    if (!dimensionsRangeMin.HasValue || dimensionsRangeMin.Value > axisDimension.Range.Min)
                    {
                        dimensionsRangeMin = axisDimension.Range.Min;
                    }
                    if (!dimensionsRangeMax.HasValue || dimensionsRangeMax.Value < axisDimension.Range.Max)
                    {
                        dimensionsRangeMax = axisDimension.Range.Max;
                    }
                    hasVisibleDimensions = true;
                }
            }
            finally
            {
                _dimensionsLock.ExitReadLock();
            }

            // With no qualifying dimension, the defaults (float.MaxValue, float.MinValue) are
            // returned, which puts the min above the max.
            if (hasVisibleDimensions)
            {
                minValue = dimensionsRangeMin.Value;
                maxValue = dimensionsRangeMax.Value;
            }
            else
            {
                minValue = GetDefaultMinValue();
                maxValue = GetDefaultMaxValue();
            }
        }

        /// <inheritdoc />
        public override void ResetViewRange()
        {
            // Does nothing if already reset, so ViewRangeReset is raised only on a real change.
            if (!m_viewRange.IsValid)
            {
                return;
            }
            // Collapsing the view to zero width at the range minimum is the reset state; the
            // change also triggers OnViewRangeChanged and UpdateZoomRange.
            m_viewRange.SetRange(m_range.Min, m_range.Min);
            NotifyViewRangeReset();
        }

        /// <summary>
        /// Adjust the view range of value axis to contains an area centered at the specified value.
        /// The range will keep the same difference between the interval ends.
        /// Will become invalid when the view fully covers the range.
        /// </summary>
        public void ApplyCenteredZoomOnAxis(double centerValue, double zoomFactor, IReadOnlyFloatRange range = null)
        {
            // Without a valid axis range there is nothing to zoom within.
            if (!Range.IsValid)
            {
                return;
            }

            if (range == null)
            {
                // With no range given, the zoom scales the current zoom window if one exists,
                // otherwise the whole range.
                range = ZoomRange.IsValid ? ZoomRange : Range;
            }

            // Each end's distance from the centre is scaled. Example: range [0, 100], centre 90,
            // factor 0.5 give min 45 and max 95.
            var min = centerValue - (centerValue - range.Min) * zoomFactor;
            var max = centerValue + (range.Max - centerValue) * zoomFactor;

            // If the low end falls below the range, the window is shifted up by the overshoot so
            // its width is kept.
            if (min < Range.Min)
            {
                double diff = min;
                min = Range.Min;
                max += Range.Min - diff;
            }

            // If the high end overshoots, the window is shifted down, and then clamped at
            // Range.Min when it no longer fits. Example: range [0, 100], centre 10, factor 1.5
            // give [-5, 145], then [0, 150], then [0, 100].
            if (max > Range.Max)
            {
                double diff = max;
                max = Range.Max;
                min -= diff - Range.Max;

                // reset if we lose info
                if (min < Range.Min)
                {
                    min = Range.Min;
                }
            }

            // Guards for centres outside the range, so both ends end up inside [Range.Min,
            // Range.Max].
            if (min > Range.Max)
            {
                min = Range.Max;
            }
            if (max < Range.Min)
            {
                max = Range.Min;
            }

            // A window that still covers the whole range resets the view instead of storing a view
            // equal to the range, as in the [0, 100] example above.
            if ((min > Range.Min) || (max < Range.Max))
            {
                SetViewRange((float)min, (float)max);
            }
            else
            {
                ResetViewRange();
            }
        }

        /// <inheritdoc />
        public override void ZoomIn(float zoomFactor)
        {
            // Factors must shrink the window; a factor of 1 or more is rejected.
            if (zoomFactor >= 1f)
            {
                throw new ArgumentException($"{zoomFactor} must be lower than 1");
            }

            if (!m_range.IsValid)
            {
                return;
            }

            // Zooms the current zoom window when there is one, otherwise the whole range, keeping
            // the same centre.
            var rangeToZoom = _zoomRange.IsValid ? _zoomRange : m_range;

            var initialRange = m_range.Max - m_range.Min;
            var previousSize = rangeToZoom.Max - rangeToZoom.Min;
            // If the result would be narrower than MIN_ZOOM_FACTOR times the full range, it is
            // widened to that size.
            var size = previousSize * zoomFactor;

            // if zoom is too much, apply max
            if (size / initialRange < MIN_ZOOM_FACTOR)
            {
                size = initialRange * MIN_ZOOM_FACTOR;
            }

            // Example: range [0, 100] with no zoom and factor 0.5 give a size of 50 and a view of
            // [25, 75].
            var min = rangeToZoom.Min + (previousSize - size) / 2;
            m_viewRange.SetRange(min, min + size);
        }

        /// <inheritdoc />
        public override void ZoomOut(float zoomFactor)
        {
            if (zoomFactor <= 1f)
            {
                throw new ArgumentException($"{zoomFactor} must be greater than 1");
            }

            if (!m_range.IsValid)
            {
                return;
            }

            var rangeToZoom = _zoomRange.IsValid ? _zoomRange : m_range;

            var initialRange = m_range.Max - m_range.Min;
            var previousSize = rangeToZoom.Max - rangeToZoom.Min;
            var size = previousSize * zoomFactor;

            // Example: zoom [25, 75] with factor 1.5 gives a size of 75, 0.75 of the range, and a
            // view of [12.5, 87.5]; factor 2 gives a size of 100, so the view resets.
            if (size / initialRange >= RESET_ZOOM_FACTOR)
            {
                ResetViewRange();
            }
            else
            {
                var min = rangeToZoom.Min + (previousSize - size) / 2;
                m_viewRange.SetRange(min, min + size);
            }
        }

        /// <summary>
        /// Add a custom label to the axis.
        /// </summary>
        /// <param name="value">The value of the label.</param>
        /// <param name="text">The text of the label.</param>
        /// <returns>The created custom label.</returns>
        public ValueAxisCustomLabel AddCustomLabel(float value, string text)
        {
            // Every call creates a new label with its own Id, so identical value and text pairs
            // can coexist.
            var newLabel = new ValueAxisCustomLabel(value, text);
            _customLabelsLock.EnterWriteLock();
            try
            {
                _customLabels.Add(newLabel.Id, newLabel);
            }
            finally
            {
                _customLabelsLock.ExitWriteLock();
            }
            NotifyCustomLabelAdded(newLabel);

            return newLabel;
        }

        /// <summary>
        /// Remove a custom label from the axis.
        /// </summary>
        /// <param name="labelId">The ID of the label to remove.</param>
        public void RemoveCustomLabel(Guid labelId)
        {
            _customLabelsLock.EnterWriteLock();
            ValueAxisCustomLabel removedLabel;
            try
            {
                // An unknown Id is ignored silently and no event is raised.
                if (!_customLabels.TryGetValue(labelId, out removedLabel))
                {
                    return;
                }
                _customLabels.Remove(labelId);
            }
            finally
            {
                _customLabelsLock.ExitWriteLock();
            }
            // Raised outside the lock so handlers can read CustomLabels.
            NotifyCustomLabelRemoved(removedLabel);
        }

        /// <summary>
        /// Remove every custom label from the axis.
        /// </summary>
        public void RemoveAllCustomLabels()
        {
            _customLabelsLock.EnterWriteLock();
            try
            {
                _customLabels.Clear();
            }
            finally
            {
                _customLabelsLock.ExitWriteLock();
            }
            NotifyAllCustomLabelsRemoved();
        }

        /// <inheritdoc />
        public override ZoomSyncEventArgs GetZoomSyncInfo(bool propagateSync)
        {
            bool syncAxisIsKnown;
            ZoomSyncAxisType axisType;
            // If the plot has no sync axis type for the series dimension type, the info is still
            // built, with type Unknown and the known flag false.
            if (PlotModel.TryGetZoomSyncAxisTypeForSeriesDimensionType(SeriesDimensionType, out axisType))
            {
                syncAxisIsKnown = true;
            }
            else
            {
                axisType = ZoomSyncAxisType.Unknown;
                syncAxisIsKnown = false;
            }
            // The view range is copied, so receivers get a snapshot rather than the live range
            // object.
            return new ValueAxisZoomSyncEventArgs(propagateSync, new FloatRange(m_viewRange), axisType,
                PhysicalQuantity, null, Unit, this, syncAxisIsKnown);
        }

        /// <summary>
        /// Sets the axis range.
        /// </summary>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        public void SetRange(float min, float max)
        {
            m_range.SetRange(min, max, true);
        }

        /// <summary>
        /// Sets the manual range.
        /// </summary>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        public void SetManualRange(float min, float max)
        {
            m_manualRange.SetRange(min, max, true);
        }

        /// <summary>
        /// Sets the view range. When synchronisation is propagated, the range is widened to a minimum size around its minimum.
        /// </summary>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="propagateSync">Whether the change is propagated to synchronised axes.</param>
        /// <returns>The result of setting the view range.</returns>
        public bool SetViewRange(float min, float max, bool propagateSync = true)
        {
            // Only when propagating: a window narrower than MIN_VIEW_RANGE_SIZE is widened around
            // its centre. Example: [10, 10] becomes about [9.99995, 10.00005].
            if (propagateSync && max < min + MIN_VIEW_RANGE_SIZE)
            {
                // Half the missing width moves min down, and max is then placed one minimum width
                // above it.
                min -= (MIN_VIEW_RANGE_SIZE - max + min) / 2f;
                max = min + MIN_VIEW_RANGE_SIZE;
            }
            return m_viewRange.SetRange(min, max, propagateSync);
        }

        #endregion

        #region Protected methods

        /// <inheritdoc />
        public override void ReadXml(XmlReader reader)
        {
            do
            {
                // Scans the element and everything after it until the reader ends, handling only
                // the ValueAxis and Base elements.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case XML_ELEMENT_VALUE_AXIS:

                            // Floats are parsed with the invariant culture, matching how they are
                            // written; a missing or empty attribute keeps the current value.
                            var minManualRange = reader.GetAttribute(XML_ATTRIBUTE_MIN_MANUAL_RANGE);
                            if (!string.IsNullOrEmpty(minManualRange))
                            {
                                m_manualRange.Min = float.Parse(minManualRange, CultureInfo.InvariantCulture);
                            }

                            var maxManualRange = reader.GetAttribute(XML_ATTRIBUTE_MAX_MANUAL_RANGE);
                            if (!string.IsNullOrEmpty(maxManualRange))
                            {
                                m_manualRange.Max = float.Parse(maxManualRange, CultureInfo.InvariantCulture);
                            }

                            var isNoConversion = reader.GetAttribute(XML_ATTRIBUTE_IS_NO_CONVERSION);
                            if (!string.IsNullOrEmpty(isNoConversion))
                            {
                                IsNoConversion = bool.Parse(isNoConversion);
                            }

                            var valueMode = reader.GetAttribute(XML_ATTRIBUTE_VALUE_MODE);
                            if (!string.IsNullOrEmpty(valueMode))
                            {
                                // Assigns the field directly, skipping the ValueMode setter, so
                                // dimensions are not updated and no event is raised while loading.
                                // An unknown name makes Enum.Parse throw.
                                _valueMode = (ValueMode)Enum.Parse(typeof(ValueMode), valueMode);
                            }

                            var physicalQuantity = reader.GetAttribute(XML_ATTRIBUTE_PHYSICAL_QUANTITY);
                            if (!string.IsNullOrEmpty(physicalQuantity))
                            {
                                // The quantity is looked up by the SystemName that WriteXml
                                // stores.
                                SetPhysicalQuantity(PhysicalQuantity.Get(physicalQuantity));
                            }

                            var fsdValueModeForced = reader.GetAttribute(XML_ATTRIBUTE_FSD_VALUE_MODE_FORCED);
                            if (!string.IsNullOrEmpty(fsdValueModeForced))
                            {
                                _fsdValueModeForced = bool.Parse(fsdValueModeForced);
                            }

                            var axisInverted = reader.GetAttribute(XML_ATTRIBUTE_AXIS_INVERTED);
                            if (!string.IsNullOrEmpty(axisInverted))
                            {
                                AxisInverted = bool.Parse(axisInverted);
                            }

                            var axisDisplayScale = reader.GetAttribute(XML_ATTRIBUTE_AXIS_DISPLAY_SCALE);
                            if (!string.IsNullOrEmpty(axisDisplayScale))
                            {
                                // AxisDisplayScale and CurveFormat go through their setters, so a
                                // display scale event is raised and curve dimensions receive the
                                // format.
                                AxisDisplayScale = (AxisDisplayScale)Enum.Parse(typeof(AxisDisplayScale),
                                    axisDisplayScale);
                            }

                            var curveFormat = reader.GetAttribute(XML_ATTRIBUTE_CURVE_FORMAT);
                            // In this do-while, continue jumps to the reader.Read() condition, so
                            // a missing curve format just moves on to the next node.
                            if (string.IsNullOrEmpty(curveFormat))
                            {
                                continue;
                            }
                            CurveFormat = (CurveFormat)Enum.Parse(typeof(CurveFormat), curveFormat);
                            break;

                        // The base class state is read from its own subtree, so base.ReadXml
                        // cannot read past the Base element.
                        case XML_ELEMENT_BASE:
                            using (var subReader = reader.ReadSubtree())
                            {
                                // Skips the Base start tag and the whitespace node so that
                                // base.ReadXml starts at its first inner node.
                                subReader.Read(); // Base
                                subReader.Read(); // Whitespace
                                base.ReadXml(subReader);
                            }
                            break;
                    }
                }
            } while (reader.Read());

            // After loading, both ends of the range are rebuilt from the loaded scale modes and
            // manual values.
            SetMinRange(MinScaleMode);
            SetMaxRange(MaxScaleMode);
        }

        /// <inheritdoc />
        public override void WriteXml(XmlWriter writer)
        {
            // Attributes are written under the same names ReadXml reads; the base class state is
            // nested in a Base child element.
            writer.WriteStartElement(XML_ELEMENT_VALUE_AXIS);

            writer.WriteAttributeString(XML_ATTRIBUTE_MIN_MANUAL_RANGE, m_manualRange.Min);
            writer.WriteAttributeString(XML_ATTRIBUTE_MAX_MANUAL_RANGE, m_manualRange.Max);
            writer.WriteAttributeString(XML_ATTRIBUTE_IS_NO_CONVERSION, IsNoConversion);
            writer.WriteAttributeString(XML_ATTRIBUTE_VALUE_MODE, _valueMode);
            writer.WriteAttributeString(XML_ATTRIBUTE_FSD_VALUE_MODE_FORCED, _fsdValueModeForced);
            writer.WriteAttributeString(XML_ATTRIBUTE_AXIS_INVERTED, AxisInverted);
            writer.WriteAttributeString(XML_ATTRIBUTE_AXIS_DISPLAY_SCALE, AxisDisplayScale);
            writer.WriteAttributeString(XML_ATTRIBUTE_CURVE_FORMAT, CurveFormat);
            // The quantity is written only when known, and ReadXml leaves it unset when the
            // attribute is missing.
            if (PhysicalQuantity != null)
            {
                writer.WriteAttributeString(XML_ATTRIBUTE_PHYSICAL_QUANTITY, PhysicalQuantity.SystemName);
            }

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // Detaches from the range objects and the auto-scale manager, so these handlers stop
            // firing on this axis.
            UnregisterManualRangeEvents();
            UnregisterRangeEvents();
            UnregisterViewRangeEvents();
            UnregisterValueAxisAutoScaleManagerEvents();
            UnregisterZoomRangeEvents();
            UnregisterFullDisplayRangeEvents();
        }

        #endregion

        #region Virtual methods

        #region Event handling virtual methods

        /// <summary>
        /// Registers to value dimension events. Must be overridden when extending this class with dimension handling.
        /// </summary>
        /// <param name="valueDimension">The value dimension to register.</param>
        protected virtual void RegisterValueDimensionEvents(IValueDimension valueDimension)
        {
            // Keeps the axis in step with each dimension: unit, rectifier and angle changes are
            // adopted, a mismatched value mode throws, and range or series changes refresh auto
            // range and decimal places.
            valueDimension.UnitChanged += OnValueDimensionUnitChanged;
            valueDimension.RectifierChanged += OnValueDimensionRectifierChanged;
            valueDimension.AngleConventionChanged += OnValueDimensionAngleConventionChanged;
            valueDimension.ValueModeChanged += OnValueDimensionValueModeChanged;
            // Subscribes to the dimension's Range object as it is at registration time.
            valueDimension.Range.RangeChanged += OnValueDimensionRangeChanged;
            valueDimension.SeriesModified += OnValueDimensionSeriesModified;
        }

        /// <summary>
        /// Unregisters from value dimension events. Must be overridden when extending this class with dimension handling.
        /// </summary>
        /// <param name="valueDimension">The value dimension to unregister.</param>
        protected virtual void UnregisterValueDimensionEvents(IValueDimension valueDimension)
        {
            valueDimension.UnitChanged -= OnValueDimensionUnitChanged;
            valueDimension.RectifierChanged -= OnValueDimensionRectifierChanged;
            valueDimension.AngleConventionChanged -= OnValueDimensionAngleConventionChanged;
            valueDimension.ValueModeChanged -= OnValueDimensionValueModeChanged;
            valueDimension.Range.RangeChanged -= OnValueDimensionRangeChanged;
            valueDimension.SeriesModified -= OnValueDimensionSeriesModified;
        }

        /// <inheritdoc />
        protected override void SetMinScaleMode(ScaleMode scaleMode)
        {
            base.SetMinScaleMode(scaleMode);
            SetMinRange(scaleMode);
        }

        /// <inheritdoc />
        protected override void SetMaxScaleMode(ScaleMode scaleMode)
        {
            base.SetMaxScaleMode(scaleMode);
            SetMaxRange(scaleMode);
        }

        /// <inheritdoc />
        protected override void SetAutoRange()
        {
            lock (_autoRangeLock)
            {
                // Nothing to do when neither end is in Auto mode.
                if (MinScaleMode != ScaleMode.Auto && MaxScaleMode != ScaleMode.Auto)
                {
                    return;
                }

                // With a manager, auto-scaling is left entirely to it for the current value mode;
                // its RangeChanged brings control back here through
                // OnValueAxisAutoScaleManagerRangeChanged.
                if (ValueAxisAutoScaleManager != null)
                {
                    ValueAxisAutoScaleManager.RefreshRanges(ValueMode);
                }
                else
                {
                    // Otherwise the union of the active dimension ranges is used, which falls back
                    // to the inverted defaults when there is none.
                    float dimensionsRangeMin;
                    float dimensionsRangeMax;
                    GetDimensionsRange(out dimensionsRangeMin, out dimensionsRangeMax);

                    // Only the ends in Auto mode are overwritten; Manual or FullDisplayRange ends
                    // keep their values.
                    if (MinScaleMode == ScaleMode.Auto)
                    {
                        m_range.Min = dimensionsRangeMin;
                    }
                    if (MaxScaleMode == ScaleMode.Auto)
                    {
                        m_range.Max = dimensionsRangeMax;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the range for the specified scale mode.
        /// </summary>
        /// <param name="scaleMode">The scale mode.</param>
        protected virtual void SetMaxRange(ScaleMode scaleMode)
        {
            // Chooses where the range maximum comes from. Auto recomputes both auto ends through
            // SetAutoRange, and unknown modes throw NotSupportedException.
            switch (scaleMode)
            {
                case ScaleMode.Auto:
                    SetAutoRange();
                    break;
                // Both ends of a range that tracks the full display range are also updated by
                // ComputeAndSetFullDisplayRange.
                case ScaleMode.FullDisplayRange:
                    m_range.Max = m_fullDisplayRange.Max;
                    break;
                case ScaleMode.Manual:
                    m_range.Max = m_manualRange.Max;
                    break;
                default:
                    throw new NotSupportedException($"Not supported {scaleMode} (scale mode)");
            }
        }

        /// <summary>
        /// Sets the range for the specified scale mode.
        /// </summary>
        /// <param name="scaleMode">The scale mode.</param>
        protected virtual void SetMinRange(ScaleMode scaleMode)
        {
            // Same choice for the range minimum as SetMaxRange makes for the maximum.
            switch (scaleMode)
            {
                case ScaleMode.Auto:
                    SetAutoRange();
                    break;
                case ScaleMode.FullDisplayRange:
                    m_range.Min = m_fullDisplayRange.Min;
                    break;
                case ScaleMode.Manual:
                    m_range.Min = m_manualRange.Min;
                    break;
                default:
                    throw new NotSupportedException($"Not supported {scaleMode} (scale mode)");
            }
        }

        /// <summary>
        /// Sets the physical quantity of the axis.
        /// </summary>
        protected virtual void SetPhysicalQuantity(PhysicalQuantity physicalQuantity)
        {
            // Overriding this lets a subclass react every time the quantity is set from the
            // dimensions or from XML.
            PhysicalQuantity = physicalQuantity;
        }

        /// <summary>
        /// Handler for value dimension added. Must be overridden when extending this class with dimension handling.
        /// </summary>
        protected virtual void HandleValueDimensionAdded()
        {
        }

        /// <summary>
        /// Handler for value dimension removed. Must be overridden when extending this class with dimension handling.
        /// </summary>
        protected virtual void HandleValueDimensionRemoved()
        {
        }

        /// <summary>
        /// Handler for value dimension series modified. May be overridden when extending this class with dimension handling.
        /// </summary>
        protected virtual void HandleValueDimensionSeriesModified()
        {
            // A changed series may change the maximum resolution that SetDecimalPlaces uses.
            SetDecimalPlaces();
        }

        /// <summary>
        /// Handler for unit changed. May be overridden when extending this class.
        /// </summary>
        protected virtual void HandleUnitChanged()
        {
            // The unit changes the values of the dimension ranges, so the auto range is
            // recomputed.
            SetAutoRange();
        }

        /// <summary>
        /// Handler for view range changed. May be overridden when extending this class with axis where the tick count influences the view range.
        /// </summary>
        protected virtual void HandleViewRangeChanged()
        {
            // The decimal places follow the zoom range, which UpdateZoomRange has just updated
            // from the new view.
            SetDecimalPlaces();
        }

        #endregion

        #endregion

        #region Private methods

        #region Notifications

        /// <summary>
        /// Notifies when unit property changed
        /// </summary>
        protected void NotifyUnitChanged()
        {
            // The delegate is copied to a local first, so an unsubscribe on another thread cannot
            // null it between the check and the call.
            var handler = UnitChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region RegisterEvents / UnregisterEvents

        /// <summary>
        /// Does nothing without a manager; the setter calls this after every real change of
        /// manager.
        /// </summary>
        private void RegisterValueAxisAutoScaleManagerEvents()
        {
            if (_valueAxisAutoScaleManager == null)
            {
                return;
            }
            // Range changes from the manager bring control back to SetAutoRange.
            _valueAxisAutoScaleManager.RangeChanged += OnValueAxisAutoScaleManagerRangeChanged;
        }

        private void UnregisterValueAxisAutoScaleManagerEvents()
        {
            if (_valueAxisAutoScaleManager == null)
            {
                return;
            }
            _valueAxisAutoScaleManager.RangeChanged -= OnValueAxisAutoScaleManagerRangeChanged;
        }

        /// <summary>
        /// Manual ends are handled separately, because min and max can each have a different scale
        /// mode.
        /// </summary>
        private void RegisterManualRangeEvents()
        {
            m_manualRange.MinChanged += OnManualRangeMinChanged;
            m_manualRange.MaxChanged += OnManualRangeMaxChanged;
        }

        private void UnregisterManualRangeEvents()
        {
            m_manualRange.MinChanged -= OnManualRangeMinChanged;
            m_manualRange.MaxChanged -= OnManualRangeMaxChanged;
        }

        /// <summary>
        /// Any change of the axis range refreshes the zoom range and decimal places, and is then
        /// forwarded.
        /// </summary>
        private void RegisterRangeEvents()
        {
            m_range.RangeChanged += OnRangeChanged;
        }

        private void UnregisterRangeEvents()
        {
            m_range.RangeChanged -= OnRangeChanged;
        }

        /// <summary>
        /// Zoom range changes are only forwarded to listeners.
        /// </summary>
        private void RegisterZoomRangeEvents()
        {
            _zoomRange.RangeChanged += OnZoomRangeChanged;
        }

        private void UnregisterZoomRangeEvents()
        {
            _zoomRange.RangeChanged -= OnZoomRangeChanged;
        }

        /// <summary>
        /// View changes rebuild the zoom range and send zoom synchronisation info.
        /// </summary>
        private void RegisterViewRangeEvents()
        {
            m_viewRange.RangeChanged += OnViewRangeChanged;
        }

        private void UnregisterViewRangeEvents()
        {
            m_viewRange.RangeChanged -= OnViewRangeChanged;
        }

        /// <summary>
        /// Forwards full display range changes through FullDisplayRangeChanged, keeping the
        /// original sender.
        /// </summary>
        private void RegisterFullDisplayRangeEvents()
        {
            m_fullDisplayRange.RangeChanged += OnFullDisplayRangeChanged;
        }

        private void UnregisterFullDisplayRangeEvents()
        {
            m_fullDisplayRange.RangeChanged -= OnFullDisplayRangeChanged;
        }

        #endregion

        #region Notifications

        private void NotifyRectifierChanged()
        {
            var handler = RectifierChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAngleConventionChanged()
        {
            var handler = AngleConventionChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyValueModeChanged()
        {
            var handler = ValueModeChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAxisDisplayScaleChanged()
        {
            var handler = AxisDisplayScaleChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDecimalPlacesChanged()
        {
            var handler = DecimalPlacesChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyCustomLabelAdded(ValueAxisCustomLabel customLabel)
        {
            CustomLabelAdded?.Invoke(this, new ValueAxisCustomLabelEventArgs(customLabel));
        }

        private void NotifyCustomLabelRemoved(ValueAxisCustomLabel customLabel)
        {
            CustomLabelRemoved?.Invoke(this, new ValueAxisCustomLabelEventArgs(customLabel));
        }

        private void NotifyAllCustomLabelsRemoved()
        {
            AllCustomLabelsRemoved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The sender is the range object that changed, not the axis.
        /// </summary>
        private void NotifyFullDisplayRangeChanged(object sender, EventArgs args)
        {
            var handler = FullDisplayRangeChanged;
            handler?.Invoke(sender, args);
        }

        #endregion

        private void ComputeAndSetFullDisplayRange()
        {
            // The read lock covers reading the dimensions and copying into m_fullDisplayRange.
            _dimensionsLock.EnterReadLock();
            try
            {
                IReadOnlyFloatRange range;
                // The ValueMode property is read, and it returns the same value as _valueMode.
                switch (ValueMode)
                {
                    // Engineering units and decibels both take the union of the dimensions' full
                    // display ranges, or [0, 0] when no dimension has one.
                    case ValueMode.EngineeringUnits:
                        var ranges = _valueDimensions.Select(d => d.FullDisplayRange).Where(r => r != null);
                        range = !ranges.Any() ?
                            new FloatRange(0, 0)
                            : new FloatRange(ranges.Min(r => r.Min), ranges.Max(r => r.Max));
                        break;
                    // Both FSD modes use the shared [0, 100] range whatever the dimensions are.
                    case ValueMode.Fsd:
                        range = FdrFullDisplayRange;
                        break;
                    case ValueMode.Decibels:
                        ranges = _valueDimensions.Select(d => d.FullDisplayRange).Where(r => r != null);
                        range = !ranges.Any() ?
                            new FloatRange(0, 0)
                            : new FloatRange(ranges.Min(r => r.Min), ranges.Max(r => r.Max));
                        break;
                    case ValueMode.DecibelsFsd:
                        range = FdrFullDisplayRange;
                        break;

                    default:
                        throw new NotSupportedException($"Not supported {ValueMode}");
                }
                // Values are copied into the existing object so that subscribers to its events
                // stay attached.
                m_fullDisplayRange.CopyFrom(range);
            }
            finally
            {
                _dimensionsLock.ExitReadLock();
            }

            // Ends in FullDisplayRange scale mode follow the new range right away; the others are
            // unchanged.
            if (MinScaleMode == ScaleMode.FullDisplayRange)
            {
                m_range.Min = m_fullDisplayRange.Min;
            }
            if (MaxScaleMode == ScaleMode.FullDisplayRange)
            {
                m_range.Max = m_fullDisplayRange.Max;
            }
        }

        private PhysicalQuantity GetPhysicalQuantityFromDimensions()
        {
            // Grouping leaves one key per distinct quantity, with null as its own key. An empty
            // list gives no keys and so returns null, as does any disagreement.
            var physicalQuantities = _valueDimensions
                .GroupBy(d => d.PhysicalQuantity)
                .Select(g => g.Key)
                .ToArray();
            // Example: quantities {A, A} return A; {A, B} or {A, null} return null.
            return physicalQuantities.Length == 1 ? physicalQuantities[0] : null;
        }

        private Unit GetUnitFromDimensions()
        {
            var units = _valueDimensions
                .GroupBy(d => d.Unit)
                .Select(g => g.Key)
                .ToArray();
            return units.Length == 1 ? units[0] : null;
        }

        private RectifierFamily GetRectifierFamilyFromDimensions()
        {
            // Compares rectifier families rather than rectifiers, so two rectifiers of the same
            // family still give one shared family.
            var rectifierFamilies = _valueDimensions
                .GroupBy(d => d.Rectifier?.Family)
                .Select(g => g.Key)
                .ToArray();
            return rectifierFamilies.Length == 1 ? rectifierFamilies[0] : null;
        }

        private AngleConvention GetAngleConventionFromDimensions()
        {
            var angleConventions = _valueDimensions
                .GroupBy(d => d.AngleConvention)
                .Select(g => g.Key)
                .ToArray();
            return angleConventions.Length == 1 ? angleConventions[0] : null;
        }

        /// <summary>
        /// Writes the backing fields directly, without the setters, so nothing is pushed back to
        /// the dimensions and no event is raised; callers raise the events they need.
        /// </summary>
        private void GetPropertiesFromDimensions()
        {
            SetPhysicalQuantity(GetPhysicalQuantityFromDimensions());
            _unit = GetUnitFromDimensions();
            _rectifierFamily = GetRectifierFamilyFromDimensions();
            _angleConvention = GetAngleConventionFromDimensions();
            // The series dimension type is derived again, as it may change with the dimension set.
            SeriesDimensionType = GetSeriesDimensionTypeFromDimensions();
        }

        /// <summary>
        /// float.MaxValue for the min and float.MinValue for the max make the default range
        /// inverted, so any real dimension value replaces both.
        /// </summary>
        private static float GetDefaultMinValue()
        {
            return float.MaxValue;
        }

        /// <summary>
        /// Paired with GetDefaultMinValue; the two are used together in the constructor and in
        /// GetDimensionsRange.
        /// </summary>
        private static float GetDefaultMaxValue()
        {
            return float.MinValue;
        }

        private void SetDecimalPlaces()
        {
            // The decimal places follow the visible part of the axis: the zoom range when zoomed,
            // otherwise the whole range.
            var range = _zoomRange.IsValid ? _zoomRange : m_range;
            int newDecimalPlaces;
            float maxResolution;
            // When the plot knows a maximum resolution for the series type, it is passed to the
            // decimal count; when the range is not valid, 2 decimal places are used in both
            // branches.
            if (PlotModel.TryGetMaxResolution(GetSeriesDimensionTypeFromDimensions(), out maxResolution))
            {
                newDecimalPlaces = range.IsValid ? CalculationHelper.CalculateDecimalCount(range.Min, range.Max, maxResolution) : 2;
            }
            else
            {
                newDecimalPlaces = range.IsValid ? CalculationHelper.CalculateDecimalCount(range.Min, range.Max) : 2;
            }

            // Returns early when the count is unchanged, so dimensions are only updated and
            // DecimalPlacesChanged only raised on a real change.
            if (newDecimalPlaces == DecimalPlaces)
            {
                return;
            }
            DecimalPlaces = newDecimalPlaces;

            // Every dimension receives the same count under the read lock.
            DimensionsLock.EnterReadLock();
            try
            {
                _valueDimensions.ForEach(d => { d.DecimalPlaces = DecimalPlaces; });
            }
            finally
            {
                DimensionsLock.ExitReadLock();
            }
            NotifyDecimalPlacesChanged();
        }

        private void UpdateZoomRange()
        {
            // The zoom range is the overlap of the view with the range, kept only if it is valid
            // and differs from the range at one of its ends.
            if (m_viewRange != null && m_viewRange.IsValid)
            {
                // Example: view [25, 75] within range [0, 100] gives zoom [25, 75]; view [-10,
                // 120] gives [0, 100], equal to the range, so the zoom is collapsed.
                var commonRange = m_viewRange.GetCommonRange(m_range);
                if (commonRange.IsValid)
                {
                    // AlmostEquals tolerates float rounding, so a view that is the full range up
                    // to rounding still counts as not zoomed.
                    if (!commonRange.Min.AlmostEquals(m_range.Min)
                        || !commonRange.Max.AlmostEquals(m_range.Max))
                    {
                        _zoomRange.SetRange(commonRange.Min, commonRange.Max);
                        return;
                    }
                }
            }
            // Zero width at Range.Min is the "not zoomed" state that FullyDisplayed and
            // SetDecimalPlaces check.
            _zoomRange.SetRange(m_range.Min, m_range.Min);
        }

        #endregion

        #region Event handling

        private void OnValueAxisAutoScaleManagerRangeChanged(object sender, EventArgs eventArgs)
        {
            SetAutoRange();
        }

        private void OnValueDimensionUnitChanged(object sender, EventArgs e)
        {
            // The sender is cast to IValueDimension, so this handler only works for subscriptions
            // made by RegisterValueDimensionEvents.
            var valueDimension = (IValueDimension)sender;
            var valueAxisUnit = Unit;
            // Returns early when the new unit equals the axis unit by ==, which covers the echo
            // from the Unit setter pushing its unit to the dimensions.
            if (valueDimension.Unit == valueAxisUnit)
            {
                return;
            }

            switch (_valueMode)
            {
                case ValueMode.EngineeringUnits:
                case ValueMode.Decibels:
                    // In engineering and decibel modes a dimension may change unit only within the
                    // axis units group; the FSD modes ignore dimension unit changes.
                    if (valueAxisUnit != null && !valueDimension.Unit.UnitsGroup.Equals(valueAxisUnit.UnitsGroup))
                    {
                        throw new InvalidOperationException("Not handled different unit group on value axis for eng units");
                    }
                    // The quantity is taken from the dimension if the axis has none, so the Unit
                    // setter's group check can pass.
                    if (PhysicalQuantity == null)
                    {
                        PhysicalQuantity = valueDimension.PhysicalQuantity;
                    }
                    // The Unit setter then pushes this unit to every other dimension on the axis.
                    Unit = valueDimension.Unit;
                    break;
            }
        }

        private void OnValueDimensionRectifierChanged(object sender, EventArgs e)
        {
            var valueDimension = (IValueDimension)sender;
            // A dimension without a rectifier, or with the axis's family, changes nothing.
            var rectifierFamily = valueDimension.Rectifier?.Family;
            var valueAxisRectifierFamily = RectifierFamily;
            if (rectifierFamily == null || rectifierFamily.Equals(valueAxisRectifierFamily))
            {
                return;
            }

            // The RectifierFamily setter applies this family to all dimensions and recomputes the
            // full display range.
            RectifierFamily = rectifierFamily;
        }

        private void OnValueDimensionAngleConventionChanged(object sender, EventArgs e)
        {
            var valueDimension = (IValueDimension)sender;
            // Angle conventions are only followed in engineering units.
            if (_valueMode != ValueMode.EngineeringUnits)
            {
                return;
            }
            if (valueDimension.AngleConvention == _angleConvention)
            {
                return;
            }

            // If either the dimension's or the axis's convention is null, the axis is set to null;
            // otherwise it takes the dimension's convention and pushes it to every dimension.
            AngleConvention = valueDimension.AngleConvention == null || _angleConvention == null ? null : valueDimension.AngleConvention;
        }

        private void OnValueDimensionValueModeChanged(object sender, EventArgs e)
        {
            var valueDimension = (IValueDimension)sender;
            // Dimensions must keep the axis value mode; a dimension changing its own mode throws.
            if (valueDimension.ValueMode != _valueMode)
            {
                throw new InvalidOperationException("Not handled value mode");
            }
        }

        private void OnValueDimensionRangeChanged(object sender, EventArgs eventArgs)
        {
            // Dimension range changes matter only to auto-scaled ends.
            if (MinScaleMode != ScaleMode.Auto && MaxScaleMode != ScaleMode.Auto)
            {
                return;
            }

            SetAutoRange();
        }

        private void OnManualRangeMinChanged(object sender, EventArgs args)
        {
            // Manual edits reach the range only when that end is in Manual mode.
            if (MinScaleMode != ScaleMode.Manual)
            {
                return;
            }

            // Copies the manual minimum into the range, which raises OnRangeChanged, then reports
            // the scale change.
            m_range.Min = m_manualRange.Min;
            NotifyScaleChanged();
        }

        private void OnManualRangeMaxChanged(object sender, EventArgs args)
        {
            if (MaxScaleMode != ScaleMode.Manual)
            {
                return;
            }
            m_range.Max = m_manualRange.Max;
            NotifyScaleChanged();
        }

        private void OnRangeChanged(object sender, EventArgs args)
        {
            // The zoom range depends on the range, so it is rebuilt before the decimal places,
            // which read it.
            UpdateZoomRange();
            SetDecimalPlaces();
            NotifyRangeChanged(sender, args);
        }

        private void OnViewRangeChanged(object sender, EventArgs<bool> propagateSyncArgs)
        {
            UpdateZoomRange();
            HandleViewRangeChanged();
            // propagateSyncArgs.Data is the propagate flag passed to SetRange, and it decides
            // whether the sync info asks other axes to follow.
            NotifyViewRangeChanged(GetZoomSyncInfo(propagateSyncArgs.Data));
        }

        private void OnZoomRangeChanged(object sender, EventArgs args)
        {
            // The zoom range sender is forwarded to listeners unchanged.
            NotifyZoomRangeChanged(sender, args);
        }

        private void OnFullDisplayRangeChanged(object sender, EventArgs args)
        {
            NotifyFullDisplayRangeChanged(sender, args);
        }

        private void OnValueDimensionSeriesModified(object sender, EventArgs eventArgs)
        {
            // Goes through the virtual hook, so subclasses can extend the reaction to a series
            // change.
            HandleValueDimensionSeriesModified();
        }

        #endregion
    }
}
