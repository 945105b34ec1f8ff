using System;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Series
{
  /// <summary>
  /// Describes a dimension of a <see cref="IDataSeries"/>.
  /// </summary>
  public class SeriesDimensionFloat : SeriesDimension, ISeriesDimensionFloat
  {
    /// <summary>
    /// Raised when the <see cref="Unit"/> property changed.
    /// </summary>
    public event EventHandler UnitChanged;

    /// <summary>
    /// Raised when the <see cref="Rectifier"/> property changed.
    /// </summary>
    public event EventHandler RectifierChanged;

    /// <summary>
    /// Raised when the <see cref="AngleConvention"/> property changed.
    /// </summary>
    public event EventHandler AngleConventionChanged;

    /// <summary>
    /// Raised when the <see cref="DecimalPlaces"/> property changed.
    /// </summary>
    public event EventHandler DecimalPlacesChanged;

    /// <summary>
    /// Raised when the <see cref="UseDecibelsAutoReferenceLevel"/> property changed.
    /// </summary>
    public event EventHandler UseDecibelsAutoReferenceLevelChanged;

    /// <summary>
    /// Raised when the <see cref="DecibelsManualReferenceLevel"/> property changed.
    /// </summary>
    public event EventHandler DecibelsManualReferenceLevelChanged;

    /// <summary>
    /// Used as the decibel reference when a constructor is not given one.
    /// </summary>
    public const float DEFAULT_DECIBEL_MANUAL_REFERENCE = 1.0f;

    private Unit _unit;
    private Rectifier _rectifier;
    private AngleConvention _angleConvention;
    private int _decimalPlaces;
    private bool _useDecibelsAutoReferenceLevel;
    private float _decibelsManualReferenceLevel;
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SeriesDimensionFloat));

    /// <summary>
    /// Gets the rectifier with which the values are measured.
    /// </summary>
    /// <value>The measured rectifier.</value>
    public Rectifier MeasuredRectifier { get; }

    /// <inheritdoc />
    public override SeriesDimensionDescriptor Descriptor
    {
      // A new snapshot is built on every read. It carries only unit, rectifier and angle
      // convention, the same three settings that UpdateFromDescriptor restores. Decimal places and
      // decibel settings are not included.
      get { return new SeriesDimensionFloatDescriptor(DimensionType, Unit, Rectifier, AngleConvention); }
    }

    /// <inheritdoc />
    public override SeriesDimensionValuesType ValuesType =>
      SeriesDimensionValuesType.Float;

    /// <summary>
    /// Gets the physical quantity associated with this dimension.
    /// Can be <c>null</c>, e.g. for Frequency.
    /// </summary>
    public PhysicalQuantity PhysicalQuantity { get; }

    /// <summary>
    /// Gets or sets the unit used by this dimension.
    /// </summary>
    public Unit Unit
    {
      get
      {
        return _unit;
      }
      set
      {
        // Assigning the current unit again returns early, so neither the series handler nor
        // UnitChanged runs.
        if (value == _unit)
        {
          return;
        }
        // SetUnit may store DefaultUnit instead of the given unit, or keep the previous unit when
        // the groups differ, so Unit can read back different from value. The series is told before
        // UnitChanged fires, so listeners see the series already updated.
        SetUnit(value);
        Series.HandleSeriesDimensionFloatUnitChanged(this);
        NotifyUnitChanged();
      }
    }

    /// <summary>
    /// Gets or sets the preferred unit for this dimension.
    /// </summary>
    public Unit PreferredUnit { get; set; }

    /// <summary>
    /// Gets or sets the rectifier used for displaying the values.
    /// </summary>
    public Rectifier Rectifier
    {
      get
      {
        return _rectifier;
      }
      set
      {
        if (value == _rectifier)
        {
          return;
        }
        // SetRectifier may reject an incompatible rectifier and keep the old one. The series
        // handler and RectifierChanged still run in that case.
        SetRectifier(value);
        Series.HandleSeriesDimensionFloatRectifierChanged(this);
        NotifyRectifierChanged();
      }
    }

    /// <summary>
    /// Gets the preferred rectifier.
    /// </summary>
    public Rectifier PreferredRectifier { get; }

    /// <summary>
    /// Gets or sets the angle convention.
    /// Can be null.
    /// </summary>
    public AngleConvention AngleConvention
    {
      get { return _angleConvention; }
      set
      {
        if (value == _angleConvention)
        {
          return;
        }
        // Unlike unit and rectifier, the angle convention is stored without any compatibility
        // check, and null is accepted.
        _angleConvention = value;
        Series.HandleSeriesDimensionFloatAngleConventionChanged(this);
        NotifyAngleConventionChanged();
      }
    }

    /// <summary>
    /// Gets the raw Full display range (for <see cref="ReferenceUnit"/>)
    /// or <code>null</code> if not computable for the associated series.
    /// </summary>
    public FloatRange RawFullDisplayRange { get; }

    /// <summary>
    /// Gets the Full display range (for <see cref="Unit"/>)
    /// or <code>null</code> if not computable for the associated series.
    /// </summary>
    public FloatRange FullDisplayRange
    {
      get
      {
        // Recomputed through the series on every read with the current unit, rectifier and
        // convention. The result is not cached.
        if (Series.GetFullDisplayRange(this, _unit, _rectifier, _angleConvention, out float min, out float max))
        {
          return new FloatRange(min, max);
        }
        return null;
      }
    }

    /// <summary>
    /// Gets or sets the number of decimal places used to display the values.
    /// </summary>
    public int DecimalPlaces
    {
      get { return _decimalPlaces; }
      set
      {
        if (value == _decimalPlaces)
        {
          return;
        }
        // Only the event is raised here; the series is not notified of decimal-place changes, and
        // the value is not range-checked.
        _decimalPlaces = value;
        NotifyDecimalPlacesChanged();
      }
    }

    /// <summary>
    /// Specifies whether to consider the <see cref="DecibelsManualReferenceLevel"/> or compute it automatically.
    /// </summary>
    public bool UseDecibelsAutoReferenceLevel
    {
      get { return _useDecibelsAutoReferenceLevel; }
      set
      {
        if (_useDecibelsAutoReferenceLevel == value)
          return;
        _useDecibelsAutoReferenceLevel = value;
        Series.HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(this);
        NotifyUseDecibelsAutoReferenceLevelChanged();
      }
    }

    /// <summary>
    /// Gets or sets the manual reference level used to compute the values in decibels.
    /// </summary>
    public float DecibelsManualReferenceLevel
    {
      get { return _decibelsManualReferenceLevel; }
      set
      {
        // object.Equals on floats treats NaN as equal to NaN, so assigning NaN twice raises the
        // change only once.
        if (Equals(_decibelsManualReferenceLevel, value))
          return;
        _decibelsManualReferenceLevel = value;
        Series.HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(this);
        NotifyDecibelsManualReferenceLevelChanged();
      }
    }

    /// <summary>
    /// Specifies whether to use values in decibels or in percentage, for applicable physical quantities.
    /// </summary>
    public bool UseDecibelValues { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SeriesDimensionFloat"/> class.
    /// </summary>
    /// <param name="dimensionType">The type of the dimension.</param>
    /// <param name="series">The series.</param>
    /// <param name="physicalQuantity">The physical quantity.</param>
    /// <param name="unit">The unit.</param>
    /// <param name="rawFullDisplayRange">The fullDisplay range for the <see cref="ReferenceUnit"/>.</param>
    /// <param name="rectifier">The rectifier.</param>
    /// <param name="preferredRectifier">The preferred rectifier.</param>
    /// <param name="measuredRectifier">The measured rectifier.</param>
    /// <param name="angleConvention">The angle convention.</param>
    /// <param name="decibelManualReferenceLevel">The manual reference level used to compute the values in decibels</param>
    public SeriesDimensionFloat(SeriesDimensionType dimensionType, IDataSeries series,
      PhysicalQuantity physicalQuantity, Unit unit, FloatRange rawFullDisplayRange, Rectifier rectifier, Rectifier preferredRectifier, Rectifier measuredRectifier, AngleConvention angleConvention = null, float decibelManualReferenceLevel = DEFAULT_DECIBEL_MANUAL_REFERENCE) : base(dimensionType, series)
    {
      PhysicalQuantity = physicalQuantity;
      // The field is written directly, so no series handler or event runs during construction.
      _decibelsManualReferenceLevel = decibelManualReferenceLevel;
      // Throws InvalidOperationException when a unit is given but physicalQuantity is null.
      SetUnit(unit);
      // The preferred unit is the unit SetUnit actually stored, which may be DefaultUnit rather
      // than the argument.
      PreferredUnit = _unit;
      // Stored directly rather than through SetRectifier, so the initial rectifier is never
      // checked for compatibility.
      _rectifier = rectifier;
      PreferredRectifier = preferredRectifier;
      _angleConvention = angleConvention;
      RawFullDisplayRange = rawFullDisplayRange;
      MeasuredRectifier = measuredRectifier;
    }

    /// <summary>
    /// All three rectifiers are null here, so ConvertValue never applies a rectifier conversion for
    /// this dimension.
    /// </summary>
    public SeriesDimensionFloat(SeriesDimensionType dimensionType, IDataSeries series,
      PhysicalQuantity physicalQuantity, Unit unit, FloatRange rawFullDisplayRange) : this(dimensionType, series, physicalQuantity, unit, rawFullDisplayRange, null, null, null)
    {
    }

    public SeriesDimensionFloat(SeriesDimensionType dimensionType, IDataSeries series,
      PhysicalQuantity physicalQuantity, Unit unit, FloatRange rawFullDisplayRange, AngleConvention angleConvention) : this(dimensionType, series, physicalQuantity, unit, rawFullDisplayRange, null, null, null, angleConvention)
    {
    }

    public SeriesDimensionFloat(SeriesDimensionType dimensionType, IDataSeries series,
      PhysicalQuantity physicalQuantity, Unit unit, FloatRange rawFullDisplayRange, Rectifier rectifier, Rectifier preferredRectifier, Rectifier measuredRectifier, float decibelManualReferenceLevel) : this(dimensionType, series, physicalQuantity, unit, rawFullDisplayRange, rectifier, preferredRectifier, measuredRectifier, null, decibelManualReferenceLevel)
    {
    }

    /// <summary>
    /// Converts the reference value to the specified rectifier, the specified unit and the specified angle convention.
    /// </summary>
    /// <param name="referenceValue">The reference value.</param>
    /// <param name="sourceRectifier">The source rectifier (Can be null for unit not affected by rectifiers, e.g. Frequency).</param>
    /// <returns>The converted value.</returns>
    public float ConvertValue(float referenceValue)
    {
      return ConvertValue(referenceValue, MeasuredRectifier);
    }

    public float ConvertValue(float referenceValue, Rectifier sourceRectifier)
    {
      return ConvertValue(referenceValue, sourceRectifier, _unit, _rectifier, _angleConvention);
    }

    /// <summary>
    /// Converts the reference values to the specified rectifier, the specified unit and the specified angle convention.
    /// </summary>
    /// <param name="referenceValues">The reference values.</param>
    /// <param name="sourceRectifier">The source rectifier (Can be null for unit not affected by rectifiers, e.g. Frequency).</param>
    /// <returns>The converted values.</returns>
    public float[] ConvertValues(float[] referenceValues, Rectifier sourceRectifier)
    {
      return ConvertValues(referenceValues, sourceRectifier, _unit, _rectifier, _angleConvention);
    }

    /// <summary>
    /// Converts the reference value to the specified rectifier, the specified unit and the specified angle convention.
    /// </summary>
    /// <param name="referenceValue">The reference value.</param>
    /// <param name="sourceRectifier">The source rectifier (Can be null for unit not affected by rectifiers, e.g. Frequency).</param>
    /// <param name="unit">The unit.</param>
    /// <param name="rectifier">The rectifier.</param>
    /// <param name="angleConvention">The angle convention.</param>
    /// <returns>The converted value.</returns>
    public float ConvertValue(float referenceValue, Rectifier sourceRectifier, Unit unit, Rectifier rectifier,
      AngleConvention angleConvention)
    {
      float value = referenceValue;
      // The scalar path converts the rectifier first, then the unit, then the angle, as the
      // array path does. The angle convention is applied in the target unit.
      // Conversion is skipped when either rectifier is null or both are equal.
      if (rectifier != null && sourceRectifier != null && !Equals(rectifier, sourceRectifier))
      {
        value = sourceRectifier.ConvertTo(rectifier, value);
      }
      if (unit != null && !unit.Equals(unit.ReferenceUnit))
      {
        // PhysicalQuantity is dereferenced here, so a non-reference unit requires this dimension
        // to have a physical quantity.
        value = unit.ConvertFromReference(value, PhysicalQuantity.IsAbsolute);
      }
      if (angleConvention != null && !Equals(angleConvention, AngleConvention.ReferenceConvention))
        value = angleConvention.ConvertFromReference(unit, value);
      return value;
    }

    /// <summary>
    /// Converts the reference values to the specified rectifier, the specified unit and the specified angle convention.
    /// </summary>
    /// <param name="referenceValues">The reference values.</param>
    /// <param name="sourceRectifier">The source rectifier (Can be null for unit not affected by rectifiers, e.g. Frequency).</param>
    /// <param name="unit">The unit.</param>
    /// <param name="rectifier">The rectifier.</param>
    /// <param name="angleConvention">The angle convention.</param>
    /// <returns>The converted values.</returns>
    public float[] ConvertValues(float[] referenceValues, Rectifier sourceRectifier, Unit unit, Rectifier rectifier,
      AngleConvention angleConvention)
    {
      // The array path applies rectifier, then unit, then angle convention. When no step applies,
      // the input array itself is returned.
      float[] values = referenceValues;
      if (rectifier != null && sourceRectifier != null && !Equals(rectifier, sourceRectifier))
      {
        values = sourceRectifier.ConvertTo(rectifier, values);
      }
      if (unit != null && !unit.Equals(unit.ReferenceUnit))
      {
        values = unit.ConvertFromReference(values, PhysicalQuantity.IsAbsolute);
      }
      if (angleConvention != null && !Equals(angleConvention, AngleConvention.ReferenceConvention))
        values = angleConvention.ConvertFromReference(unit, values);
      return values;
    }

    /// <summary>
    /// Gets the Full display range (for <see cref="Unit"/>)
    /// or <code>null</code> if not computable for the associated series.
    /// </summary>
    public FloatRange GetFullDisplayRange(Unit unit, Rectifier rectifier, AngleConvention angleConvention)
    {
      if (Series.GetFullDisplayRange(this, unit, rectifier, angleConvention, out float min, out float max))
      {
        return new FloatRange(min, max);
      }
      return null;
    }

    /// <summary>
    /// Updates the settings (unit and rectifier) from the settings of the descriptor.
    /// </summary>
    /// <param name="seriesDimensionDescriptor">The series dimension descriptor.</param>
    public override void UpdateFromDescriptor(SeriesDimensionDescriptor seriesDimensionDescriptor)
    {
      if (seriesDimensionDescriptor == null)
      {
        throw new ArgumentNullException(nameof(seriesDimensionDescriptor));
      }

      // Any other descriptor subtype is rejected with ArgumentException rather than ignored.
      var descriptor = seriesDimensionDescriptor as SeriesDimensionFloatDescriptor;
      if (descriptor == null)
      {
        throw new ArgumentException(@"The descriptor is not of type " + typeof(SeriesDimensionFloatDescriptor).Name);
      }

      // These pass through the same checks as the property setters, but no series handler or
      // change event is raised.
      SetUnit(descriptor.Unit);
      SetRectifier(descriptor.Rectifier);
      _angleConvention = descriptor.AngleConvention;
    }

    /// <summary>
    /// Sets the default decimal places, depending on the computed fsd range
    /// </summary>
    public void SetDefaultDecimalPlaces()
    {
      var fsd = GetFullDisplayRange(_unit, _rectifier, _angleConvention);
      // Falls back to 2 places when the range is null or invalid. The field is written directly,
      // so DecimalPlacesChanged does not fire.
      _decimalPlaces = fsd != null && fsd.IsValid ? CalculationHelper.CalculateDecimalCount(fsd.Min, fsd.Max) : 2;
    }

    /// <summary>
    /// Compute the Fsd Value from the raw value.
    /// </summary>
    /// <param name="rawValue">The raw value.</param>
    /// <returns>The computed Fsd value; or <see cref="float.NaN"/> if the <see cref="RawFullDisplayRange"/> is <code>null</code></returns>
    public float ComputeFsdValueFromRawValue(float rawValue)
    {
      // Yields NaN, not an exception, when no raw range was supplied.
      return RawFullDisplayRange != null ? SeriesHelper.ComputeFsdValue(rawValue, RawFullDisplayRange.Min, RawFullDisplayRange.Max) : float.NaN;
    }

    #region Private methods

    /// <summary>
    /// Sets the unit.
    /// </summary>
    private void SetUnit(Unit unit)
    {
      // A dimension without a physical quantity, such as frequency, may only have a null unit.
      if (PhysicalQuantity == null && unit == null)
      {
        _unit = null;
        return;
      }
      if (PhysicalQuantity == null)
      {
        throw new InvalidOperationException(@"PhysicalQuantity is null and a unit is set.");
      }
      // A unit of the right group that is not among the preferred units is replaced by
      // DefaultUnit. A unit of another group is only logged, and the previous unit stays.
      if (PhysicalQuantity.UnitsGroup.Equals(unit.UnitsGroup))
      {
        _unit = PhysicalQuantity.PreferredUnits.Contains(unit) ? unit : PhysicalQuantity.DefaultUnit;
      }
      else
      {
        _logger.Warning(@"Unit not compatible with Physical Quantity {0} ({1})", unit, PhysicalQuantity);
      }
    }

    /// <summary>
    /// Sets the rectifier.
    /// </summary>
    private void SetRectifier(Rectifier rectifier)
    {
      // Both null is the normal unrectified case and is accepted silently.
      if (rectifier == null && _rectifier == null)
      {
        return;
      }
      if (rectifier != null && _rectifier != null)
      {
        // A new rectifier is accepted only if the current one lists it as compatible, so the first
        // non-null rectifier must come from the constructor.
        if (_rectifier.CompatibleRectifiers.Contains(rectifier))
        {
          _rectifier = rectifier;
        }
        else
        {
          _logger.Warning(@"The series dimension rectifier " + rectifier.Name + @" is not compatible with the series rectifier " + _rectifier.Name);
        }
        return;
      }
      // When exactly one side is null, only a warning is logged and _rectifier is left unchanged.
      _logger.Warning(_rectifier == null ? @"The series dimension rectifier is not set and the series has no rectifier."
        : @"The series dimension has a rectifier and the series has no rectifier.");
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

    private void NotifyUseDecibelsAutoReferenceLevelChanged()
    {
      UseDecibelsAutoReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyDecibelsManualReferenceLevelChanged()
    {
      DecibelsManualReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion
  }
}
