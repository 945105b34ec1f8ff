using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
  /// <summary>
  ///   Represents the result of a primary dynamic measurement of a XMC data carrier.
  /// </summary>
  [ProtoContract]
  public abstract class XmcPrimaryDynamicDataItem : XmcDynamicDataItem
  {
    #region Private Fields
    /// <summary>
    /// The protobuf field numbers 1 to 14 fix the wire format; renumbering or reordering them
    /// breaks reading of stored items.
    /// </summary>
    [ProtoMember(1)]
    private readonly XmcSamplingSettings m_samplingSettings;

    [ProtoMember(2)]
    private readonly Boolean m_hasSpeed;

    [ProtoMember(3)]
    private readonly Single m_startSpeedValue;

    [ProtoMember(4)]
    private readonly Single m_endSpeedValue;

    [ProtoMember(5)]
    private readonly TimeSpan m_startDeltaTime;

    [ProtoMember(6)]
    private readonly TimeSpan m_endDeltaTime;

    [ProtoMember(7)]
    private readonly Single m_startSamplingFrequency;

    [ProtoMember(8)]
    private readonly Single m_endSamplingFrequency;

    [ProtoMember(9)]
    private readonly Single m_startDcValue;

    [ProtoMember(10)]
    private readonly Single m_endDcValue;

    [ProtoMember(11)]
    private readonly Single m_startCmvValue;

    [ProtoMember(12)]
    private readonly Single m_endCmvValue;

    [ProtoMember(13)]
    private readonly XmcDataFlags m_flags;

    [ProtoMember(14)]
    private readonly Int32 m_pointCountPerRotation;
    #endregion

    #region Public Properties
    /// <inheritdoc />
    public override ISamplingSettings SamplingSettings
    {
      get { return m_samplingSettings; }
    }

    /// <inheritdoc />
    public override Boolean IsSpeedAvailable
    {
      get { return m_hasSpeed; }
    }

    /// <inheritdoc />
    public override Single Speed
    {
      // The reported speed is the end speed, and it is zero whenever no speed was recorded, even
      // if m_endSpeedValue holds a number.
      get { return m_hasSpeed ? m_endSpeedValue : 0.0f; }
    }

    /// <summary>
    ///   Gets the start speed.
    /// </summary>
    public Single StartSpeed
    {
      // Start and end speeds are returned raw, even when m_hasSpeed is false.
      get { return m_startSpeedValue; }
    }

    /// <summary>
    ///   Gets the end speed.
    /// </summary>
    public Single EndSpeed
    {
      get { return m_endSpeedValue; }
    }

    /// <summary>
    ///   Gets the start delta time.
    /// </summary>
    public TimeSpan StartDeltaTime
    {
      get { return m_startDeltaTime; }
    }

    /// <summary>
    ///   Gets the end delta time.
    /// </summary>
    public TimeSpan EndDeltaTime
    {
      get { return m_endDeltaTime; }
    }

    /// <summary>
    ///   Gets the start sampling frequency.
    /// </summary>
    public Single StartSamplingFrequency
    {
      get { return m_startSamplingFrequency; }
    }

    /// <summary>
    ///   Gets the end sampling frequency.
    /// </summary>
    public Single EndSamplingFrequency
    {
      get { return m_endSamplingFrequency; }
    }

    /// <summary>
    ///   Gets the start dc value.
    /// </summary>
    public Single StartDcValue
    {
      get { return m_startDcValue; }
    }

    /// <summary>
    ///   Gets the end dc value.
    /// </summary>
    public Single EndDcValue
    {
      get { return m_endDcValue; }
    }

    /// <summary>
    ///   Gets the start cmv value.
    /// </summary>
    public Single StartCmvValue
    {
      get { return m_startCmvValue; }
    }

    /// <summary>
    ///   Gets the end cmv value.
    /// </summary>
    public Single EndCmvValue
    {
      get { return m_endCmvValue; }
    }

    /// <inheritdoc />
    public override XmcDataFlags Flags
    {
      get { return m_flags; }
    }

    /// <summary>
    ///   Gets the point count per rotation.
    /// </summary>
    public Int32 PointCountPerRotation
    {
      get { return m_pointCountPerRotation; }
    }

    /// <inheritdoc />
    public override PhysicalValue SamplingRate
    {
      get
      {
        // A null rate, rather than zero, signals an item without a measurement.
        if (!HasMeasurement)
        {
          return null;
        }

        // In transient mode the sampling frequency varies over the record, so the mean of the
        // start and end frequencies is reported, for example 1000 Hz and 1200 Hz give 1100 Hz. In
        // other modes the configured rate is used.
        Single samplingRate = (SamplingSettings.Mode == SamplingMode.OrderTracked) ? ((m_startSamplingFrequency + m_endSamplingFrequency) / 2.0f) :    // Use average sampling rate in transient mode
          SamplingSettings.Rate;
        return new PhysicalValue(samplingRate, SystemUnitsProvider.Units.Hertz, true);
      }
    }

    #endregion

    #region Constructors
    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcPrimaryDynamicDataItem" /> class.
    /// </summary>
    /// <param name="identifier">The identifier of the data entity the data item was created from.</param>
    /// <param name="timeStamp">The data item's time stamp.</param>
    /// <param name="samplingSettings">The sampling setting <see cref="XmcSamplingSettings" /> used for the data item.</param>
    /// <param name="hasSpeed"><see langword="true" /> whether the data item contains speed data; otherwise <see langword="false" />.</param>
    /// <param name="startSpeedValue">The value of the start speed.</param>
    /// <param name="endSpeedValue">The value of the end speed.</param>
    /// <param name="startDeltaTime">The value of the start delta time.</param>
    /// <param name="endDeltaTime">The value of the end delta time.</param>
    /// <param name="startSamplingFrequency">The value of the start sampling frequency.</param>
    /// <param name="endSamplingFrequency">The value of the end sampling frequency.</param>
    /// <param name="startDcValue">The value of the start dc value.</param>
    /// <param name="endDcValue">The value of the end dc value.</param>
    /// <param name="startCmvValue">The value of the start cmv value.</param>
    /// <param name="endCmvValue">The value of the end cmv value.</param>
    /// <param name="flags">The data flags indicating possible limit violations.</param>
    /// <param name="pointCountPerRotation">The point count per rotation.</param>
    protected XmcPrimaryDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, XmcSamplingSettings samplingSettings, Boolean hasSpeed, Single startSpeedValue, Single endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime,
                                        Single startSamplingFrequency, Single endSamplingFrequency, Single startDcValue, Single endDcValue, Single startCmvValue, Single endCmvValue, XmcDataFlags flags, Int32 pointCountPerRotation)
      : base(identifier, timeStamp)
    {
      m_samplingSettings = samplingSettings;
      m_hasSpeed = hasSpeed;
      m_startSpeedValue = startSpeedValue;
      m_endSpeedValue = endSpeedValue;
      m_startDeltaTime = startDeltaTime;
      m_endDeltaTime = endDeltaTime;
      m_startSamplingFrequency = startSamplingFrequency;
      m_endSamplingFrequency = endSamplingFrequency;
      m_startDcValue = startDcValue;
      m_endDcValue = endDcValue;
      m_startCmvValue = startCmvValue;
      m_endCmvValue = endCmvValue;
      m_flags = flags;
      m_pointCountPerRotation = pointCountPerRotation;
    }

    // Constructor to allow initialization for deserialization
    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcPrimaryDynamicDataItem" /> class.
    /// </summary>
    protected XmcPrimaryDynamicDataItem()
    { }
    #endregion
  }
}
