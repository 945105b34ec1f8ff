using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
  /// <summary>
  ///   Represents the orbit measurement result of a XMC data carrier.
  /// </summary>
  [ProtoContract]
  public sealed class XmcOrbitDataItem : XmcDynamicDataItem, ILantariaOrbitDataItem
  {
    #region Private Fields - Serialized
    /// <summary>
    /// The protobuf field numbers 1 and 2 fix the wire layout, so renumbering or swapping them
    /// breaks reading of already serialized orbit items.
    /// </summary>
    [ProtoMember(1)]
    private readonly XmcWaveformDataItem m_xWaveformDataItem;

    [ProtoMember(2)]
    private readonly XmcWaveformDataItem m_yWaveformDataItem;
    #endregion

    #region Private Fields - NonSerialized
    /// <summary>
    /// The configuration is not serialized; after deserialization it stays null until set through
    /// the Configuration property or SetConfiguration.
    /// </summary>
    [ProtoIgnore]
    private XmcOrbitDataEntity m_configuration;
    #endregion

    #region Public Properties
    /// <summary>
    ///   Gets the number of measured values.
    /// </summary>
    public int PointCount
    {
      // The point count comes from the x waveform alone; the constructor keeps x and y equal only
      // when both carry a measurement.
      get { return XWaveformDataItem?.PointCount ?? 0; }
    }

    /// <summary>
    ///   Gets the measured values of the x channel.
    /// </summary>
    public Single[] XMeasuredValues
    {
      get { return XWaveformDataItem?.AmplitudeValues; }
    }

    /// <summary>
    ///   Gets the measured values of the y channel.
    /// </summary>
    public Single[] YMeasuredValues
    {
      get { return YWaveformDataItem?.AmplitudeValues; }
    }

    /// <summary>
    ///   Gets the time values of the measurement.
    /// </summary>
    public Single[] TimeValues
    {
      get { return XWaveformDataItem?.ElapsedTimeValues; }
    }

    /// <summary>
    ///   Gets the index of the synchronization point.
    /// </summary>
    public int SynchronizationIndex
    {
      // Minus one stands for "no synchronization point" when no x waveform is present.
      get { return XWaveformDataItem?.SynchronizationIndex ?? -1; }
    }

    /// <summary>
    ///   Gets the x waveform data item.
    /// </summary>
    public XmcWaveformDataItem XWaveformDataItem
    {
      get { return m_xWaveformDataItem; }
    }

    /// <summary>
    ///   Gets the y waveform data item.
    /// </summary>
    public XmcWaveformDataItem YWaveformDataItem
    {
      get { return m_yWaveformDataItem; }
    }

    /// <inheritdoc />
    public override ISamplingSettings SamplingSettings
    {
      // Unlike the neighbouring properties, this reads the x waveform without a null check and
      // throws on a deserialized item whose x waveform is missing.
      get { return XWaveformDataItem.SamplingSettings; }
    }

    /// <inheritdoc />
    public override Boolean IsSpeedAvailable
    {
      get { return XWaveformDataItem.IsSpeedAvailable; }
    }

    /// <inheritdoc />
    public override Single Speed
    {
      get { return XWaveformDataItem.Speed; }
    }

    /// <inheritdoc />
    public Single? RevolutionCount
    {
      // Falls back to the y waveform only when x is null, so an item that lost its x channel still
      // reports a revolution count.
      get { return XWaveformDataItem == null ? YWaveformDataItem?.RevolutionCount : XWaveformDataItem.RevolutionCount; }
    }

    /// <inheritdoc />
    public override PhysicalValue SamplingRate
    {
      get { return XWaveformDataItem == null ? YWaveformDataItem?.SamplingRate : XWaveformDataItem.SamplingRate; }
    }

    /// <inheritdoc />
    public override XmcDataFlags Flags
    {
      get
      {
        XmcDataFlags flags = XmcDataFlags.None;
        // The flags of both channels are combined with OR, so a limit flag raised on either axis
        // shows on the orbit.
        if (XWaveformDataItem != null)
        {
          flags |= XWaveformDataItem.Flags;
        }

        if (YWaveformDataItem != null)
        {
          flags |= YWaveformDataItem.Flags;
        }

        return flags;
      }
    }

    IOrbitDataEntity ILantariaOrbitDataItem.Configuration
    {
      // The explicit interface member goes through the protected accessors, so setting it also
      // pushes the waveform configurations down to the x and y items.
      get { return GetConfiguration<IOrbitDataEntity>(); }
      set { SetConfiguration(value); }
    }

    /// <summary>
    ///   Gets the data entity configuration.
    /// </summary>
    public XmcOrbitDataEntity Configuration
    {
      get { return m_configuration; }
      // Setting the property directly stores only the entity and, unlike SetConfiguration, leaves
      // the waveform items' configurations untouched.
      set { m_configuration = value; }
    }

    /// <inheritdoc />
    public override DataType DataType
    {
      get { return DataType.Orbit; }
    }

    /// <inheritdoc />
    public override Boolean HasMeasurement
    {
      // An orbit counts as measured only when both channels exist and both carry a measurement.
      get { return XWaveformDataItem != null && YWaveformDataItem != null && XWaveformDataItem.HasMeasurement && YWaveformDataItem.HasMeasurement; }
    }

    /// <inheritdoc />
    public override Int64 DataSize
    {
      // Both waveforms are read without null checks, so a deserialized item missing either channel
      // throws here.
      get { return XWaveformDataItem.DataSize + YWaveformDataItem.DataSize; }
    }
    #endregion

    #region Constructors
    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcOrbitDataItem" /> class.
    /// </summary>
    /// <param name="identifier">The identifier of the data entity the data item was created from.</param>
    /// <param name="timeStamp">The data item's time stamp.</param>
    /// <param name="xWaveformDataItem">The x waveform data item <see cref="XmcWaveformDataItem" /> the orbit data item was based on.</param>
    /// <param name="yWaveformDataItem">The y waveform data item <see cref="XmcWaveformDataItem" /> the orbit data item was based on.</param>
    public XmcOrbitDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, XmcWaveformDataItem xWaveformDataItem, XmcWaveformDataItem yWaveformDataItem)
      : base(identifier, timeStamp)
    {
      // Both channels are required, so the orbit properties that read only the x waveform can rely
      // on a waveform being present.
      if (xWaveformDataItem == null)
      {
        throw new ArgumentNullException(nameof(xWaveformDataItem));
      }

      if (yWaveformDataItem == null)
      {
        throw new ArgumentNullException(nameof(yWaveformDataItem));
      }

      m_xWaveformDataItem = xWaveformDataItem;
      m_yWaveformDataItem = yWaveformDataItem;

      // The consistency checks run only when both channels hold a measurement; waveforms without
      // data are accepted whatever their settings.
      if (XWaveformDataItem.HasMeasurement && YWaveformDataItem.HasMeasurement)
      {
        if (!XWaveformDataItem.SamplingSettings.Equals(YWaveformDataItem.SamplingSettings))
        {
          throw new ArgumentException("The 'XWaveform' and the 'YWaveform' must have the same sampling settings!");
        }

        if (XWaveformDataItem.PointCount != YWaveformDataItem.PointCount)
        {
          throw new ArgumentException("The 'XWaveform' and the 'YWaveform' must have the same point count!");
        }

        // Speeds are compared with AlmostEquals rather than exact equality; the exception text
        // lists both channels' speed, timing and sampling details, with the flags in binary, to
        // diagnose the mismatch.
        if (XWaveformDataItem.IsSpeedAvailable != YWaveformDataItem.IsSpeedAvailable || !XWaveformDataItem.Speed.AlmostEquals(YWaveformDataItem.Speed))
        {
          throw new ArgumentException(
            $"{nameof(XWaveformDataItem)} (id={XWaveformDataItem.EntityIdentifier.Id}, time={XWaveformDataItem.TimeStamp:HH:mm:ss.fff}, speed={XWaveformDataItem.Speed}, speedAvailable={XWaveformDataItem.IsSpeedAvailable}, startSpeed={XWaveformDataItem.StartSpeed}, endSpeed={XWaveformDataItem.EndSpeed}, startSamplingFreq={XWaveformDataItem.StartSamplingFrequency}, endSamplingFreq={XWaveformDataItem.EndSamplingFrequency}, startTime={XWaveformDataItem.StartDeltaTime}, endTime={XWaveformDataItem.EndDeltaTime}, flags={((UInt32)XWaveformDataItem.Flags):B16}) and"
            + $" {nameof(YWaveformDataItem)} (id={YWaveformDataItem.EntityIdentifier.Id}, time={YWaveformDataItem.TimeStamp:HH:mm:ss.fff}, speed={YWaveformDataItem.Speed}, speedAvailable={YWaveformDataItem.IsSpeedAvailable}, startSpeed={YWaveformDataItem.StartSpeed}, endSpeed={YWaveformDataItem.EndSpeed}, startSamplingFreq={YWaveformDataItem.StartSamplingFrequency}, endSamplingFreq={YWaveformDataItem.EndSamplingFrequency}, startTime={YWaveformDataItem.StartDeltaTime}, endTime={YWaveformDataItem.EndDeltaTime}, flags={((UInt32)YWaveformDataItem.Flags):B16}) must have the same speed!");
        }
      }
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcOrbitDataItem" /> class.
    /// </summary>
    /// <param name="entity">The entity the data item was created from.</param>
    /// <param name="timeStamp">The data item's time stamp.</param>
    /// <param name="xWaveformDataItem">The x waveform data item <see cref="XmcWaveformDataItem" /> the orbit data item was based on.</param>
    /// <param name="yWaveformDataItem">The y waveform data item <see cref="XmcWaveformDataItem" /> the orbit data item was based on.</param>
    public XmcOrbitDataItem(XmcOrbitDataEntity entity, DateTime timeStamp, XmcWaveformDataItem xWaveformDataItem, XmcWaveformDataItem yWaveformDataItem)
      : this(entity.Identifier, timeStamp, xWaveformDataItem, yWaveformDataItem)
    {
      m_configuration = entity;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcOrbitDataItem" /> class.
    /// </summary>
    // Constructor to allow initialization for deserialization
    public XmcOrbitDataItem()
    { }
    #endregion

    #region Public Methods - IXmc..Item
    /// <summary>
    ///   Returns e list of time values extracted from the measured data.
    /// </summary>
    /// <param name="samplingMode">The requested sampling mode for the values.</param>
    /// <returns>An list of single values representing the time in seconds.</returns>
    public Single[] GetTimeValues(SamplingMode samplingMode)
    {
      return XWaveformDataItem?.GetElapsedTimeValues(samplingMode);
    }

    /// <summary>
    ///   Determines whether time values can be returned for the requested sampling mode.
    /// </summary>
    /// <param name="samplingMode">The requested sampling mode for the values.</param>
    /// <returns><see langword="true" /> if time values can be returned; otherwise <see langword="false" />.</returns>
    public Boolean CanGetTimeValues(SamplingMode samplingMode)
    {
      // Values in another sampling mode are available only with a nonzero speed; an exact 0.0
      // speed counts as no speed here.
      return HasMeasurement && (SamplingSettings.Mode == samplingMode || (IsSpeedAvailable && !Speed.Equals(0.0f)));
    }

    /// <summary>
    ///   Gets the list of calculated orbit data points.
    /// </summary>
    public LantariaCartesianValue[] GetCalculatedPoints()
    {
      // Returns null unless both channels exist with equal point counts and a configuration is set.
      if (m_configuration != null && XWaveformDataItem != null && YWaveformDataItem != null && XWaveformDataItem.PointCount == YWaveformDataItem.PointCount)
      {
        // The sensor orientations come from the configuration, which is not set right after
        // deserialization.
        AngleValue sensorOrientationX = m_configuration.DualShaftRelativeProcessingBlock.XProcessingBlock.InputChannel.SensorOrientation;
        AngleValue sensorOrientationY = m_configuration.DualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel.SensorOrientation;
        return LantariaMath.CalculateToCartesian(XWaveformDataItem.AmplitudeValues, sensorOrientationX, YWaveformDataItem.AmplitudeValues, sensorOrientationY);
      }

      return null;
    }
    #endregion

    #region Protected Methods
    /// <inheritdoc />
    protected override T GetConfiguration<T>()
    {
      return m_configuration as T;
    }

    /// <inheritdoc />
    protected override void SetConfiguration<T>(T configuration)
    {
      // Any configuration that is not an XmcOrbitDataEntity resets the field to null, and then the
      // waveform items keep their previous configuration.
      m_configuration = configuration as XmcOrbitDataEntity;
      if (m_configuration != null)
      {
        // The x and y waveform items receive the matching sub-configurations so they stay
        // consistent with the orbit.
        XWaveformDataItem.Configuration = m_configuration.XWaveform;
        YWaveformDataItem.Configuration = m_configuration.YWaveform;
      }
    }
    #endregion
  }
}
