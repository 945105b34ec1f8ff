using System;

using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
  /// <summary>
  /// Shared base for dynamic records that hold start and end acquisition values; derived values
  /// such as Speed and SamplingRate average the two ends.
  /// </summary>
  [ProtoContract]
  public abstract class Mpc4g2PrimaryDynamicDataItem : Mpc4g2DynamicDataItem
  {
    #region Instance Fields

    /// <summary>
    /// Field numbers one to fourteen belong to this contract level; changing them breaks reading of
    /// stored data.
    /// </summary>
    [ProtoMember(1)]
    private readonly Mpc4g2SamplingSettings _samplingSettings;

    [ProtoMember(2)]
    private readonly bool _isSpeedAvailable;

    /// <summary>
    /// Start and end speed are in revolutions per second; Speed returns their mean, for example 49
    /// and 51 give 50, and returns 0 when speed is not available.
    /// </summary>
    [ProtoMember(3)]
    private readonly float _startSpeed;

    [ProtoMember(4)]
    private readonly float _endSpeed;

    [ProtoMember(5)]
    private readonly TimeSpan _startDeltaTime;

    [ProtoMember(6)]
    private readonly TimeSpan _endDeltaTime;

    /// <summary>
    /// In ILD mode SamplingRate is the mean of start and end, for example 1024 and 1028 give 1026;
    /// in other modes it is taken from the sampling settings instead.
    /// </summary>
    [ProtoMember(7)]
    private readonly float _startSamplingFrequency;

    [ProtoMember(8)]
    private readonly float _endSamplingFrequency;

    [ProtoMember(9)]
    private readonly float _startDcValue;

    [ProtoMember(10)]
    private readonly float _endDcValue;

    [ProtoMember(11)]
    private readonly float _startCmvValue;

    [ProtoMember(12)]
    private readonly float _endCmvValue;

    [ProtoMember(13)]
    private readonly Mpc4g2DataFlags _flags;

    [ProtoMember(14)]
    private readonly int _pointCountPerRotation;

    #endregion // Instance Fields

    #region Instance Properties

    /// <inheritdoc />
    public override ISamplingSettings SamplingSettings => _samplingSettings;

    /// <inheritdoc />
    public override bool IsSpeedAvailable => _isSpeedAvailable;

    /// <inheritdoc />
    public override float Speed => IsSpeedAvailable ? (StartSpeed + EndSpeed) / 2 : 0;

    /// <summary>
    /// Gets the start speed of the measurement in revolutions per second.
    /// </summary>
    public float StartSpeed => _startSpeed;

    /// <summary>
    /// Gets the end speed of the measurement in revolutions per second.
    /// </summary>
    public float EndSpeed => _endSpeed;

    /// <summary>
    /// Gets the measured start delta time.
    /// </summary>
    public TimeSpan StartDeltaTime => _startDeltaTime;

    /// <summary>
    /// Gets the measured end delta time.
    /// </summary>
    public TimeSpan EndDeltaTime => _endDeltaTime;

    /// <summary>
    /// Gets the sampling frequency in Hertz (for FFT sampling mode) or in Orders (for ILD sampling mode) set during the measurement at start.
    /// </summary>
    public float StartSamplingFrequency => _startSamplingFrequency;

    /// <summary>
    /// Gets the sampling frequency in Hertz (for FFT sampling mode) or in Orders (for ILD sampling mode) set during the measurement at end.
    /// </summary>
    public float EndSamplingFrequency => _endSamplingFrequency;

    /// <summary>
    /// Gets the start DC value.
    /// </summary>
    public float StartDcValue => _startDcValue;

    /// <summary>
    /// Gets the end DC value.
    /// </summary>
    public float EndDcValue => _endDcValue;

    /// <summary>
    /// Gets the start CMV value.
    /// </summary>
    public float StartCmvValue => _startCmvValue;

    /// <summary>
    /// Gets the end CMV value.
    /// </summary>
    public float EndCmvValue => _endCmvValue;

    /// <inheritdoc />
    public override Mpc4g2DataFlags Flags => _flags;

    /// <summary>
    /// Gets the point count per rotation.
    /// </summary>
    public int PointCountPerRotation => _pointCountPerRotation;

    /// <inheritdoc />
    public override PhysicalValue SamplingRate => !HasMeasurement ? null : new PhysicalValue(SamplingSettings.Mode == SamplingMode.OrderTracked ? (StartSamplingFrequency + EndSamplingFrequency) / 2 : SamplingSettings.Rate, SystemUnitsProvider.Units.Hertz, true);

    #endregion // Instance Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2PrimaryDynamicDataItem" /> class.
    /// </summary>
    /// <param name="identifier">The identifier to use.</param>
    /// <param name="timeStamp">The data time stamp.</param>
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
    /// <param name="pointCountPerRotation">The point count per rotation.</param>
    protected Mpc4g2PrimaryDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, Mpc4g2SamplingSettings samplingSettings, bool isSpeedAvailable, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency,
        float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, Mpc4g2DataFlags flags, int pointCountPerRotation)
      : base(identifier, timeStamp)
    {
      // The constructor does not validate; sampling settings may be null, which later property
      // reads that use SamplingSettings.Mode do not guard against.
      _samplingSettings = samplingSettings;
      _isSpeedAvailable = isSpeedAvailable;
      _startSpeed = startSpeedValue;
      _endSpeed = endSpeedValue;
      _startDeltaTime = startDeltaTime;
      _endDeltaTime = endDeltaTime;
      _startSamplingFrequency = startSamplingFrequency;
      _endSamplingFrequency = endSamplingFrequency;
      _startDcValue = startDcValue;
      _endDcValue = endDcValue;
      _startCmvValue = startCmvValue;
      _endCmvValue = endCmvValue;
      _flags = flags;
      _pointCountPerRotation = pointCountPerRotation;
    }

    /// <summary>
    /// INTERNAL USE ONLY: Initializes a new instance of the <see cref="Mpc4g2PrimaryDynamicDataItem"/> class required for serialization.
    /// </summary>
    protected Mpc4g2PrimaryDynamicDataItem()
    {
    }

    #endregion // Constructors
  }
}
