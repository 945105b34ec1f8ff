/*
 * Holds one spectrum measurement: an amplitude array, the sampling settings it was taken with, and
 * an optional speed. Protobuf serializes these as fields 1 to 3, while the configuration entity is
 * kept only in memory. Frequency axes are not stored but computed on request. GetFrequencyValues()
 * spaces the lines evenly over the bandwidth, and the overload that takes a SamplingMode converts
 * between fixed-frequency and order-tracked axes using the speed. CanGetFrequencyValues lets
 * callers check beforehand whether such a request can succeed; phase and polar members throw.
 */
using System;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Cm
{
  [ProtoContract]
  public partial class CmSpectrumDataItem : DataItem, ILantariaSpectrumDataItem
  {
    #region Constants, Fields

    [ProtoMember(1)]
    private readonly float? _speed;

    [ProtoMember(2)]
    private readonly CmSamplingSettings _samplingSettings;

    [ProtoMember(3)]
    private readonly float[] _value;

    [ProtoIgnore]
    private CmSpectrumDataEntity _configuration;

    #endregion


    #region Properties
    public LantariaFrequencyLineValue[] Lines
    {
      get { return GetFrequencyLineValue(); }
    }

    public float[] Value
    {
      get { return _value; }
    }

    public float[] AmplitudeValues
    {
      get { return _value; }
    }

    public float[] FrequencyValues
    {
      get { return GetFrequencyValues(); }
    }

    public int LinesCount
    {
      get
      {
        if (HasMeasurement)
        {
          return _value!.Length;
        }
        return 0;
      }
    }

    /// <summary>
    /// One less than LinesCount, so 401 stored values give 400 intervals for the bandwidth spacing;
    /// with no measurement it is -1.
    /// </summary>
    public int ConfiguredLinesCount
    {
      get { return LinesCount - 1; }
    }

    public override bool IsSpeedAvailable
    {
      get { return _speed.HasValue; }
    }

    public override float Speed
    {
      get { return _speed.GetValueOrDefault(); }
    }

    public ISamplingSettings SamplingSettings
    {
      get { return _samplingSettings; }
    }

    #region ILantariaSpectrumDataItem Members

    ISpectrumDataEntity ILantariaSpectrumDataItem.Configuration
    {
      get { return GetConfiguration<ISpectrumDataEntity>(); }
      set { SetConfiguration(value); }
    }

    /// <summary>
    /// A measurement needs both the array and the settings; the constructor rejects values without
    /// settings, but the parameterless constructor leaves both null.
    /// </summary>
    public override bool HasMeasurement
    {
      get { return _value != null && _samplingSettings != null; }
    }

    public override long DataSize
    {
      // Worked example: 100 values give (100*2+2)*4+1 = 809.
      get { return HasMeasurement ? (_value!.Length * 2 + 2) * 4 + 1 : 0; }
    }

    public override DataType DataType
    {
      get { return DataType.Spectrum; }
    }
    public override PackageIdentifier Package => CmGlobalProvider.PackageId;

    public LantariaPhasorValue[] PhaseLines => throw new NotSupportedException();

    public float[] PhaseValues => throw new NotSupportedException();

    public LantariaPolarValue[] PolarValues => throw new NotSupportedException();

    public bool HasPhase => false;

    public bool IsFullSpectrum => false;

    #endregion

    #endregion

    #region Construction and Destruction

    public CmSpectrumDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float[]? value, CmSamplingSettings samplingSettings, float? speed, DataFlags flags) : base(
      identifier, timeStamp, flags)
    {
      // A null array is allowed with any settings and means no measurement; an array without
      // settings throws.
      if (value != null && samplingSettings == null)
      {
        throw new ArgumentNullException(StringTable.Get(19685));
      }
      _speed = speed;
      _value = value;
      _samplingSettings = samplingSettings;
    }

    public CmSpectrumDataItem(CmSpectrumDataEntity entity, DateTime timeStamp, float[]? value, CmSamplingSettings samplingSettings, float? speed, DataFlags flags) : this(entity.Identifier, timeStamp, value, samplingSettings,
      speed, flags)
    {
      _configuration = entity;
    }

    public CmSpectrumDataItem()
    {
    }

    #endregion


    #region Methods

    public float[]? GetFrequencyValues(SamplingMode samplingMode)
    {
      if (_value == null)
      {
        return null;
      }

      if (_samplingSettings!.Mode == samplingMode)
      {
        return GetFrequencyValues();
      }

      // Converting to another mode needs the speed, so a missing speed throws here rather than
      // returning null.
      if (!IsSpeedAvailable)
      {
        throw new InvalidOperationException(StringTable.Get(19526));
      }

      float valueDelta;
      // Dividing the rate by the speed sets the step: Rate 10 at speed 25 gives 0.4, so the values
      // are 0, 0.4, 0.8 and so on, one per stored value.
      if (_samplingSettings.Mode == SamplingMode.FixedFrequency && samplingMode == SamplingMode.OrderTracked)
      {
        valueDelta = _samplingSettings.Rate/_speed!.Value;
      }
      else if (_samplingSettings.Mode == SamplingMode.OrderTracked && samplingMode == SamplingMode.FixedFrequency)
      {
        // Here the rate is multiplied instead: Rate 0.5 at speed 20 gives a step of 10.
        valueDelta = _samplingSettings.Rate*_speed!.Value;
      }
      else
      {
        throw new NotSupportedException();
      }

      var values = new float[_value.Length];
      for (var i = 0; i < values.Length; ++i)
      {
        values[i] = i*valueDelta;
      }
      return values;
    }

    /// <summary>
    /// Applies the same mode and speed checks as GetFrequencyValues(SamplingMode), but also
    /// requires both array and settings and rejects a zero speed.
    /// </summary>
    public bool CanGetFrequencyValues(SamplingMode samplingMode)
    {
      if (HasMeasurement)
      {
        if (_samplingSettings!.Mode != samplingMode)
        {
          return IsSpeedAvailable && !Speed.Equals(0.0f);
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Checks only the array; unlike HasMeasurement, it ignores the sampling settings.
    /// </summary>
    public bool CanGetAmplitudeValues()
    {
      return _value != null;
    }

    protected override T GetConfiguration<T>()
    {
      return _configuration as T;
    }

    protected override void SetConfiguration<T>(T configuration)
    {
      _configuration = configuration as CmSpectrumDataEntity;
    }

    private float[]? GetFrequencyValues()
    {
      if (!HasMeasurement)
      {
        return null;
      }

      // The step spreads the lines from 0 up to Bandwidth: Bandwidth 1000 with 401 values gives
      // 2.5, and the last value is 400*2.5 = 1000. With one value the divisor is 0, so the float
      // step becomes infinite.
      var valueDelta = _samplingSettings!.Bandwidth/ConfiguredLinesCount;
      var values = new float[_value!.Length];
      for (var i = 0; i < values.Length; ++i)
      {
        values[i] = i*valueDelta;
      }
      return values;
    }
    #endregion
  }
}
