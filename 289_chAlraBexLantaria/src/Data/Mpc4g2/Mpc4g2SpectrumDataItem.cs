using System;

using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
  [ProtoContract]
  public sealed partial class Mpc4g2SpectrumDataItem : Mpc4g2PrimaryDynamicDataItem, ILantariaSpectrumDataItem
  {
    #region Constants

    /// <summary>
    /// Upper bound used when wrapping phases into range after an offset is added.
    /// </summary>
    private const float TWO_PI = (float)(2 * Math.PI);

    #endregion // Constants

    #region Instance Fields

    [ProtoIgnore]
    private IMpc4g2SpectrumDataEntity _configuration;

    /// <summary>
    /// Number of waveform points behind the spectrum; it is stored but not used by any calculation
    /// here.
    /// </summary>
    [ProtoMember(1)]
    private readonly int _sourceWaveformSize;

    /// <summary>
    /// Null means no measurement; LinesCount, DataSize and the frequency axis all derive from this
    /// array's length.
    /// </summary>
    [ProtoMember(2)]
    private readonly LantariaPolarValue[] _rawValue;

    #endregion // Instance

    #region Instance Properties

    /// <summary>
    /// Gets a value indicating whether the dataitem has the full spectrum (Values splitted around 0 Hertz).
    /// </summary>
    [ProtoMember(3)]
    public bool IsFullSpectrum { get; set; }

    // <inheritdoc />
    public LantariaPhasorValue[] PhaseLines => GetPhasorValue();

    /// <inheritdoc />
    public LantariaFrequencyLineValue[] Lines => GetFrequencyLineValue();

    /// <inheritdoc />
    public LantariaPolarValue[] Value => GetPolarValue();

    /// <inheritdoc />
    public LantariaPolarValue[] PolarValues => GetPolarValue();

    /// <inheritdoc />
    public LantariaPolarValue[] RawValue => _rawValue;

    /// <inheritdoc />
    public float[] AmplitudeValues => GetAmplitudeValues();

    /// <inheritdoc />
    public float[] FrequencyValues => GetFrequencyValues();

    /// <inheritdoc />
    public float[] PhaseValues => GetPhaseValues();

    // <inheritdoc />
    public int LinesCount => HasMeasurement ? RawValue.Length : 0;

    /// <inheritdoc />
    public int ConfiguredLinesCount => LinesCount;

    /// <summary>
    /// Gets the size of the source waveform buffer (in datapoints) which is required for inverse FFT. Despite receiving only half of the spectrum value, the inverse conversion requires the full buffer. For that purpose the half spectrum needs to be completed by negative frequency half. The cluster size hints the size of the waveform used to create the source spectrum and hence the size of the completed inverse buffer.
    /// </summary>
    /// <value>
    /// The size of the source waveform.
    /// </value>
    public int SourceWaveformSize => _sourceWaveformSize;

    /// <inheritdoc />
    public PhysicalValue Resolution
    {
      // Returns null for an empty spectrum so a zero line count never reaches the division in
      // GetFrequencyStep.
      get
      {
        switch (SamplingSettings.Mode)
        {
          case SamplingMode.FixedFrequency:
            // Resolution is bandwidth divided by line count, for example 1000 Hz over 400 lines
            // gives 2.5 Hz.
            return ConfiguredLinesCount == 0
              ? null
              : new PhysicalValue(GetFrequencyStep(), SystemUnitsProvider.Units.Hertz, true).Normalize();
          // Same calculation in ILD mode, but the result is expressed in orders instead of hertz.
          case SamplingMode.OrderTracked:
            return ConfiguredLinesCount == 0
              ? null
              : new PhysicalValue(GetFrequencyStep(), SystemUnitsProvider.Units.Orders, true).Normalize();
          // Any other sampling mode has no defined resolution and yields null.
          default:
            return default;
        }
      }
    }

    /// <summary>
    /// Gets or sets the data entity.
    /// </summary>
    public ISpectrumDataEntity Configuration
    {
      get => GetConfiguration<ISpectrumDataEntity>();
      set => SetConfiguration(value);
    }

    /// <inheritdoc />
    public override DataType DataType => DataType.Spectrum;

    /// <inheritdoc />
    public override bool HasMeasurement => RawValue != null;

    /// <inheritdoc />
    public override long DataSize => HasMeasurement ? RawValue.Length * 2 * sizeof(float) : 0;

    /// <inheritdoc />
    public bool HasPhase => true;

    #endregion Instance Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SpectrumDataItem" /> class.
    /// </summary>
    /// <param name="identifier">The identifier to use.</param>
    /// <param name="timeStamp">The data time stamp.</param>
    /// <param name="value">The measured value.</param>
    /// <param name="sourceWaveformSize">The size of the source waveform.</param>
    /// <param name="samplingSettings">The sampling settings at the time when the data was acquired.</param>
    /// <param name="isSpeedAvailable">If speed is available.</param>
    /// <param name="startSpeedValue">Gets the start speed of the measurement in revolutions per second.</param>
    /// <param name="endSpeedValue">Gets the end speed of the measurement in revolutions per second.</param>
    /// <param name="startDeltaTime">The time difference between start of sampling and the trigger event (e.g. Keyphasor).</param>
    /// <param name="endDeltaTime">The time difference between end of sampling and the trigger event (e.g. Keyphasor).</param>
    /// <param name="startSamplingFrequency">The sampling frequency in Hertz (for FFT sampling mode) or in Orders (for ILD sampling mode) set during the measurement at start.</param>
    /// <param name="endSamplingFrequency">The sampling frequency in Hertz (for FFT sampling mode) or in Orders (for ILD sampling mode) set during the measurement at end.</param>
    /// <param name="startDcValue">The start DC value.</param>
    /// <param name="endDcValue">The end DC value.</param>
    /// <param name="startCmvValue">The start CMV value.</param>
    /// <param name="endCmvValue">The end CMV value.</param>
    /// <param name="flags">The data flags.</param>
    /// <param name="isFullSpectrum">Bool flag which tells if the dataitem has a full spectrum</param>
    public Mpc4g2SpectrumDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPolarValue[] value, int sourceWaveformSize, Mpc4g2SamplingSettings samplingSettings, bool isSpeedAvailable, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency,
        float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, Mpc4g2DataFlags flags, int pointCountPerRotation, bool isFullSpectrum)
      : base(identifier, timeStamp, samplingSettings, isSpeedAvailable, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation)
    {
      // Null is allowed; it produces a record without measurement.
      _rawValue = value;
      _sourceWaveformSize = sourceWaveformSize;
      IsFullSpectrum = isFullSpectrum;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SpectrumDataItem"/> class.
    /// </summary>
    /// <param name="entity">The entity from configuration.</param>
    /// <param name="timeStamp">The data time stamp.</param>
    /// <param name="value">The measured value.</param>
    /// <param name="sourceWaveformSize">The size of the source waveform.</param>
    /// <param name="samplingSettings">The sampling settings at the time when the data was acquired.</param>
    /// <param name="isSpeedAvailable">If speed is available.</param>
    /// <param name="startSpeedValue">Gets the start speed of the measurement in revolutions per second.</param>
    /// <param name="endSpeedValue">Gets the end speed of the measurement in revolutions per second.</param>
    /// <param name="startDeltaTime">The time difference between start of sampling and the trigger event (e.g. Keyphasor).</param>
    /// <param name="endDeltaTime">The time difference between end of sampling and the trigger event (e.g. Keyphasor).</param>
    /// <param name="startSamplingFrequency">The sampling frequency in Hertz (for FFT sampling mode) or in Orders (for ILD sampling mode) set during the measurement at start.</param>
    /// <param name="endSamplingFrequency">The sampling frequency in Hertz (for FFT sampling mode) or in Orders (for ILD sampling mode) set during the measurement at end.</param>
    /// <param name="startDcValue">The start DC value.</param>
    /// <param name="endDcValue">The end DC value.</param>
    /// <param name="startCmvValue">The start CMV value.</param>
    /// <param name="endCmvValue">The end CMV value.</param>
    /// <param name="flags">The data flags.</param>
    /// <param name="isFullSpectrum">Bool flag which tells if the dataitem has a full spectrum</param>
    public Mpc4g2SpectrumDataItem(IMpc4g2SpectrumDataEntity entity, DateTime timeStamp, LantariaPolarValue[] value, int sourceWaveformSize, Mpc4g2SamplingSettings samplingSettings, bool isSpeedAvailable, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency,
        float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, Mpc4g2DataFlags flags, int pointCountPerRotation, bool isFullSpectrum)
      : this(entity.Identifier, timeStamp, value, sourceWaveformSize, samplingSettings, isSpeedAvailable, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation, isFullSpectrum)
    {
      // Set after chaining so the configuration stays tied to the same entity whose identifier was
      // used.
      _configuration = entity;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SpectrumDataItem"/> class.
    /// </summary>
    /// <param name="entity">The entity from configuration.</param>
    /// <param name="timeStamp">The data time stamp.</param>
    public Mpc4g2SpectrumDataItem(IMpc4g2SpectrumDataEntity entity, DateTime timeStamp)
       : this(entity, timeStamp, null, 0, null, false, 0, 0, TimeSpan.Zero, TimeSpan.Zero, 1, 1, 0, 0, 0, 0, Mpc4g2DataFlags.None, 0, false)
    {
    }

    /// <summary>
    /// INTERNAL USE ONLY: Initializes a new instance of the <see cref="Mpc4g2SpectrumDataItem"/> class required for serialization.
    /// </summary>
    public Mpc4g2SpectrumDataItem()
    {
    }

    #endregion // Constructors

    #region Instance Methods

    /// <summary>
    /// Gets the frequency values. If the current data item has the wrong sampling settings then it tries to calculate the frequency values.
    /// </summary>
    /// <param name="samplingMode">FFT or ILD</param>
    /// <returns>
    /// The frequency values or null if frequencies could not be calculated like in constant sampling mode.
    /// </returns>
    public float[] GetFrequencyValues(SamplingMode samplingMode)
    {
      // No spectrum means there is no axis to build; null is returned instead of throwing.
      if (RawValue == null)
      {
        return null;
      }
      // When the requested mode matches the acquisition mode, the stored axis is used, including
      // the full-spectrum layout.
      if (SamplingSettings.Mode == samplingMode)
      {
        //Same sampling mode no calculation is needed
        return GetFrequencyValues();
      }
      else
      {
        // Switching between hertz and orders needs shaft speed; without it a conversion is
        // impossible, so this throws instead of returning a wrong axis.
        if (!IsSpeedAvailable)
        {
          throw new InvalidOperationException(Strings.CannotRecalcuateFrequencyvalues);
        }

        // A converted half spectrum starts at 0; a full spectrum keeps its split around zero and
        // is scaled by speed.
        var step = GetFrequencyStep(samplingMode);
        var rv = new float[RawValue.Length];
        var native = IsFullSpectrum ? GetFrequencyValues() : null;
        for (var i = 0; i < rv.Length; i++)
        {
          rv[i] = native == null ? i * step : (samplingMode == SamplingMode.OrderTracked ? native[i] / Speed : native[i] * Speed);
        }
        return rv;
      }
    }

    /// <summary>
    /// Gets a value indicating whether frequency values can be calculated
    /// </summary>
    /// <param name="samplingMode">FFT or ILD</param>
    /// <returns>
    /// indicator.
    /// </returns>
    public bool CanGetFrequencyValues(SamplingMode samplingMode)
    {
      // CanGetFrequencyValues mirrors the preconditions of GetFrequencyValues, so calling it first
      // avoids the exceptions thrown there.
      if (HasMeasurement != true)
      {
        // no spectrum data
        return false;
      }

      // constant samping must use the original sampling mode (no calculations)
      if (SamplingSettings.Mode != samplingMode)
      {
        if (!IsSpeedAvailable)
        {
          // speed is missing we cannot calculate frequency - this is the case if constant sampling is set, but speed value was not delivered with the data (see GetFrequencyStep)
          return false;
        }

        // Zero speed would make the FFT-to-ILD step divide by zero and the ILD-to-FFT step
        // collapse to zero.
        if (Speed.Equals(0))
        {
          // speed = 0 cannot calculate frequency (division by zero)
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Gets a value indicating whether the amplitude values are supposed to be representable in the data.
    /// </summary>
    /// <returns>indicator.</returns>
    public bool CanGetAmplitudeValues() => HasMeasurement;

    /// <inheritdoc />
    protected override T GetConfiguration<T>() => _configuration as T;

    /// <inheritdoc />
    protected override void SetConfiguration<T>(T configuration) => _configuration = configuration as IMpc4g2SpectrumDataEntity;

    /// <summary>
    /// Step between adjacent lines in the requested mode. For a conversion, the last line (index
    /// Length - 1) is placed at the bandwidth scaled by speed.
    /// </summary>
    private float GetFrequencyStep(SamplingMode samplingMode)
    {
      if (SamplingSettings.Mode == samplingMode)
      {
        // Divides by the line count; with zero lines the float division yields infinity instead of
        // throwing.
        return SamplingSettings.Bandwidth / ConfiguredLinesCount;
      }
      else
      {
        if (!IsSpeedAvailable)
        {
          throw new InvalidOperationException(Strings.SpeedNotAvailableForFftConversion);
        }

        if (SamplingSettings.Mode == SamplingMode.FixedFrequency && samplingMode == SamplingMode.OrderTracked)
        {
          // Hertz to orders: for example 1000 Hz, 401 lines and 50 rev/s give 1000 / (400 × 50) =
          // 0.05 orders per line.
          return SamplingSettings.Bandwidth / ((RawValue.Length - 1) * Speed);
        }
        if (SamplingSettings.Mode == SamplingMode.OrderTracked && samplingMode == SamplingMode.FixedFrequency)
        {
          // Orders to hertz: for example 20 orders, 401 lines and 50 rev/s give 20 × 50 / 400 =
          // 2.5 Hz per line.
          return SamplingSettings.Bandwidth * Speed / (RawValue.Length - 1);
        }

        // Only the two cross conversions are defined; any other pair of modes throws.
        throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Step in the mode the data was acquired in, so no speed is needed.
    /// </summary>
    private float GetFrequencyStep() => GetFrequencyStep(SamplingSettings.Mode);

    /// <summary>
    /// Frequency axis in the acquisition mode; null when there is no measurement.
    /// </summary>
    private float[] GetFrequencyValues()
    {
      if (!HasMeasurement)
      {
        return null;
      }

      var count = RawValue.Length;
      var frequencies = new float[count];
      // A full spectrum holds both halves around 0 Hz, so its step is doubled and its indices are
      // shifted by count / 2. For example, with 8 lines and a 100 Hz bandwidth the step is 25 and
      // the axis runs from −100 to 75.
      if (this.IsFullSpectrum)
      {
        var step = SamplingSettings.Bandwidth * 2 / ConfiguredLinesCount;

        for (var p = 0; p < count; p++)
        {
          frequencies[p] = (p - (count / 2)) * step;
        }
      }
      else
      {
        // A half spectrum starts at 0 Hz and rises by bandwidth divided by line count.
        var step = SamplingSettings.Bandwidth / ConfiguredLinesCount;

        for (var p = 0; p < count; p++)
        {
          frequencies[p] = p * step;
        }
      }
      return frequencies;
    }

    /// <summary>
    /// A phase is wrapped only once and only downward, so the input sum must lie below 4π to end
    /// within 2π; negative results are left unchanged.
    /// </summary>
    private static float CalculatePhase(float phase, float offset)
    {
      phase += offset;

      if (phase > TWO_PI)
      {
        phase -= TWO_PI;
      }

      return phase;
    }
    #endregion // Instance
  }
}
