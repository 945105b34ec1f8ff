using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Dms;

/// <summary>
/// Represents a waveform data item.
/// </summary>
[ProtoContract]
public sealed class DmsWaveformDataItem : DmsPrimaryDynamicDataItem, ILantariaWaveformDataItem, ITachoSynchronizableItem
{
  #region Fields

  /// <summary>
  /// Field numbers 1 and 2 are part of the serialized form; changing them breaks reading of stored
  /// items.
  /// </summary>
  [ProtoMember(1)]
  private readonly float[] _value;

  [ProtoMember(2)]
  private readonly DateTime _tachoTimestamp;

  /// <summary>
  /// The configuration is not serialized and stays null after deserialization until it is set
  /// again.
  /// </summary>
  [ProtoIgnore]
  private IDmsWaveformDataEntity _configuration;

  #endregion

  #region Properties

  public DateTime TachoTimestamp => _tachoTimestamp;

  /// <summary>
  /// The waveform or history values.
  /// </summary>
  public float[] AmplitudeValues => _value;

  /// <summary>
  /// The corresponding elapsed time values of the waveform or history timeline.
  /// </summary>
  public float[] ElapsedTimeValues
  {
    get { return GetElapsedTimeValues(SamplingSettings.Mode); }
  }

  /// <summary>
  /// The corresponding time values of the waveform or history timeline.
  /// </summary>
  public DateTime[] TimeValues
  {
    get { return GetTimeValues(SamplingSettings.Mode); }
  }

  /// <summary>
  /// The corresponding angle values of the waveform or history timeline.
  /// </summary>
  public float[] AngleValues
  {
    get { return GetAngleValues(); }
  }

  /// <summary>
  /// The synchronization index to link the history index to.
  /// </summary>
  public int SynchronizationIndex => _value is null
                                     ? -1
                                     : _value.Length - 1;

  /// <summary>
  /// The offset to add to <see cref="DataItem.TimeStamp"/> is the <see cref="SamplingSettings"/> is in <see cref="SamplingMode.FixedFrequency"/> mode, to Speed if <see cref="SamplingMode.OrderTracked"/>.
  /// </summary>
  public TimeSpan SynchronizationIndexOffset
  {
    get
    {
      // Without samples there is nothing to place, so the offset is zero.
      return _value is null
               ? TimeSpan.Zero
               : LantariaMath.CalculateWaveformSynchronizationIndexOffset(SynchronizationIndex,
                                                                     _value.Length,
                                                                     StartDeltaTime,
                                                                     EndDeltaTime);
    }
  }

  /// <summary>
  /// The auto-calc synchronization index to link the history index to.
  /// </summary>
  public int TachoSynchronizationIndex
  {
    get
    {
      // In tracked mode the tacho sample is taken to be the last one.
      if (SamplingSettings.Mode == SamplingMode.OrderTracked)
      {
        return _value is null
                 ? -1
                 : _value.Length - 1;
      }

      if (_value is not null && LantariaMath.TryGetStepTimeValue(SamplingSettings, out float stepTime))
      {
        // Local end time is the item time minus the end delta; the tacho time is measured back
        // from it in whole steps.
        var localWaveformEndTick = TimeStamp.Ticks - EndDeltaTime.Ticks;
        var localTachoTimeTick = _tachoTimestamp.Ticks;
        // Ticks per second is ten million; with a 1 ms step and the tacho 5 ms before the end, the
        // index is 5, so 1000 samples give 994.
        var index = (int)Math.Round((double)(localWaveformEndTick - localTachoTimeTick) / (stepTime * 10000000), 0);

        var result = _value.Length - 1 - index;
        // A tacho time earlier than the first sample yields -1 rather than a negative index.
        if (result < 0)
        {
          return -1;
        }

        return result;
      }

      // Also -1 when samples are missing or no step time can be derived.
      return -1;
    }
  }

  /// <summary>
  /// The number of time points in <see cref="AmplitudeValues"/>.
  /// </summary>
  public int PointCount => _value?.Length ?? 0;

  /// <summary>
  /// Gets the number of revolutions, if available.
  /// </summary>
  public float? RevolutionCount => 0;

  public IWaveformDataEntity Configuration
  {
    get
    {
      return GetConfiguration<IWaveformDataEntity>();
    }

    set
    {
      SetConfiguration(value);
    }
  }

  protected override T GetConfiguration<T>()
  {
    return _configuration as T;
  }

  protected override void SetConfiguration<T>(T configuration)
  {
    // A configuration that is not an IDmsWaveformDataEntity is stored as null.
    _configuration = configuration as IDmsWaveformDataEntity;
  }

  #endregion // Properties

  #region Constructors

  public DmsWaveformDataItem(ILantariaDataEntityIdentifier identifier,
                             DateTime timeStamp,
                             float[] value,
                             DmsSamplingSettings samplingSettings,
                             bool hasSpeed,
                             float startSpeedValue,
                             float endSpeedValue,
                             TimeSpan startDeltaTime,
                             TimeSpan endDeltaTime,
                             float startSamplingFrequency,
                             float endSamplingFrequency,
                             float startDcValue,
                             float endDcValue,
                             float startCmvValue,
                             float endCmvValue,
                             DmsDataFlags flags,
                             int pointCountPerRotation,
                             DateTime tachoTimestamp)
    : base(identifier,
           timeStamp,
           samplingSettings,
           hasSpeed,
           startSpeedValue,
           endSpeedValue,
           startDeltaTime,
           endDeltaTime,
           startSamplingFrequency,
           endSamplingFrequency,
           startDcValue,
           endDcValue,
           startCmvValue,
           endCmvValue,
           flags,
           pointCountPerRotation)
  {
    _tachoTimestamp = tachoTimestamp;
    _value = value;
  }

  public DmsWaveformDataItem(IDmsWaveformDataEntity entity,
                             DateTime timeStamp,
                             float[] value,
                             DmsSamplingSettings samplingSettings,
                             bool hasSpeed,
                             float startSpeedValue,
                             float endSpeedValue,
                             TimeSpan startDeltaTime,
                             TimeSpan endDeltaTime,
                             float startSamplingFrequency,
                             float endSamplingFrequency,
                             float startDcValue,
                             float endDcValue,
                             float startCmvValue,
                             float endCmvValue,
                             DmsDataFlags flags,
                             int pointCountPerRotation,
                             DateTime tachoTimestamp)
    : this(entity.Identifier,
           timeStamp,
           value,
           samplingSettings,
           hasSpeed,
           startSpeedValue,
           endSpeedValue,
           startDeltaTime,
           endDeltaTime,
           startSamplingFrequency,
           endSamplingFrequency,
           startDcValue,
           endDcValue,
           startCmvValue,
           endCmvValue,
           flags,
           pointCountPerRotation,
           tachoTimestamp)
  {
    // Keeps the entity as configuration so angle values can read its probe orientation.
    _configuration = entity;
  }

  /// <summary>
  /// Creates an item with no samples: no measurement, sampling frequencies of 1 and a default tacho
  /// time.
  /// </summary>
  public DmsWaveformDataItem(IDmsWaveformDataEntity entity,
                             DateTime timeStamp)
    : this(entity,
           timeStamp,
           null,
           null,
           false,
           0,
           0,
           TimeSpan.Zero,
           TimeSpan.Zero,
           1,
           1,
           0,
           0,
           0,
           0,
           DmsDataFlags.None,
           0,
           new DateTime())
  {
  }

  /// <summary>
  /// Parameterless constructor used by protobuf-net when reading stored items.
  /// </summary>
  public DmsWaveformDataItem()
  {
  }

  #endregion

  /// <summary>
  /// Returns the waveform or history elapsed time values for a given <see cref="SamplingMode"/>.
  /// </summary>
  /// <param name="samplingMode">
  /// The sampling mode corresponding to the elapsed time values.
  /// </param>
  /// <returns>
  /// The waveform or history elapsed time values, null if <see cref="AmplitudeValues"/> is null.
  /// </returns>
  public float[] GetElapsedTimeValues(SamplingMode samplingMode)
  {
    if (_value is null)
    {
      return null;
    }

    return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode,
                                                      _value.Length,
                                                      SamplingSettings,
                                                      SynchronizationIndex,
                                                      IsSpeedAvailable
                                                        ? Speed
                                                        : null);
  }

  /// <summary>
  /// Returns the waveform or history angle values.
  /// </summary>
  /// <returns>
  /// The waveform or history angle values, null if <see cref="AmplitudeValues"/> is null.
  /// </returns>
  public float[] GetAngleValues()
  {
    if (_value is null || _configuration is null)
    {
      return null;
    }

    // Uses the configuration, so it needs one to be set; deserialized items get none by default.
    return LantariaMath.CalculateAngleValues(SamplingSettings,
                                        _value.Length,
                                        _configuration.GetProbeOrientation(),
                                        RotationDirection,
                                        IsSpeedAvailable
                                          ? Speed
                                          : null);
  }

  /// <summary>
  /// Return wether a <see cref="float"/> array of elapsed times in a given <see cref="SamplingMode"/> can be returned or not.
  /// </summary>
  /// <param name="samplingMode">
  /// The sampling mode corresponding to the elapsed time values that should be returned.
  /// </param>
  /// <returns>
  /// <see langword="true"/> if a <see cref="float"/> array of elapsed times in a given <see cref="SamplingMode"/> can be returned; otherwise <see langword="false"/>.
  /// </returns> 
  public bool CanGetElapsedTimeValues(SamplingMode samplingMode)
  {
    if (HasMeasurement == false)
      return false;

    // Converting to another mode needs a known, non-zero speed; the same mode needs nothing more.
    if (SamplingSettings.Mode != samplingMode)
    {
      if (!IsSpeedAvailable)
        return false;

      if (Speed.Equals(0.0f))
        return false;
    }

    return true;
  }

  /// <summary>
  /// Returns the waveform or history time values for a given <see cref="SamplingMode"/>.
  /// </summary>
  /// <param name="samplingMode">
  /// The sampling mode corresponding to the elapsed time values.
  /// </param>
  /// <returns>
  /// The waveform or history time values, null if <see cref="AmplitudeValues"/> is null.
  /// </returns>
  public DateTime[] GetTimeValues(SamplingMode samplingMode)
  {
    if (_value is null)
    {
      return null;
    }

    return LantariaMath.CalculateWaveformTimeValues(samplingMode,
                                               _value.Length,
                                               SamplingSettings,
                                               SynchronizationIndex,
                                               StartDeltaTime,
                                               EndDeltaTime,
                                               IsSpeedAvailable
                                                 ? Speed
                                                 : null)
                  .Select(o => (long)(o * 10000000))
                  .ToArray()
                  .Select(o => TimeStamp.AddTicks(o))
                  .ToArray();
  }

  /// <summary>
  /// Return wether a <see cref="DateTime"/> array of time values in a given <see cref="SamplingMode"/> can be returned or not.
  /// </summary>
  /// <param name="samplingMode">
  /// The sampling mode corresponding to the time values that should be returned.
  /// </param>
  /// <returns>
  /// <see langword="true"/> if a <see cref="DateTime"/> array of time values in a given <see cref="SamplingMode"/> can be returned; otherwise <see langword="false"/>.
  /// </returns>
  public bool CanGetTimeValues(SamplingMode samplingMode)
  {
    return CanGetElapsedTimeValues(samplingMode);
  }

  public override DataType DataType => DataType.Waveform;

  public override bool HasMeasurement => _value is not null;

  /// <summary>
  /// Counts four bytes per sample; 1024 samples give 4096.
  /// </summary>
  public override long DataSize => HasMeasurement ? _value.Length * sizeof(float) : 0L;
}
