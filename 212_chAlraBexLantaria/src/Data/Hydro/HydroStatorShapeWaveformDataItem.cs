/*
 * Holds one stator shape measurement: per-probe gap amplitudes with the probe numbers they belong
 * to, an optional speed, the minimum, maximum and average gap with their angle and pole number,
 * roundness, eccentricity and ellipticity. Only the thirteen ProtoMember fields are serialized;
 * the configuration entity and the derived angle, pole and sorted-probe arrays are not, so
 * Configuration has to be set again after deserialization before AngleValues or PoleValues are
 * read. Those two properties are computed once from the configuration's parent layer and
 * processing block and then kept. Time-axis members are unsupported: the Can methods return false
 * and the getters throw.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Hydro;

[ProtoContract]
public class HydroStatorShapeWaveformDataItem : HydroDynamicDataItem,
                                                IHydroWaveformDataItem
{
	#region Constructors

	/// <summary>
	/// Builds an item without a measurement: with a null value array HasMeasurement is false,
	/// PointCount is 0 and SynchronizationIndex is -1.
	/// </summary>
	public HydroStatorShapeWaveformDataItem(HydroWaveformDataEntity entity,
	                                        DateTime timeStamp)
		: this(entity,
		       timeStamp,
		       DataFlags.None,
		       null,
		       null,
		       null,
		       null,
		       0,
		       0,
		       0,
		       0,
		       0,
		       0,
		       0,
		       0,
		       default,
		       default)
	{
	}

	public HydroStatorShapeWaveformDataItem(HydroWaveformDataEntity entity,
	                                        DateTime timeStamp,
	                                        DataFlags dataFlags,
	                                        HydroSamplingSettings samplingSettings,
	                                        float[] value,
	                                        int[] probeNumbers,
	                                        float? speed,
	                                        float minimumGapValue,
	                                        float minimumGapAngle,
	                                        int minimumGapValuePoleNumber,
	                                        float maximumGapValue,
	                                        float maximumGapAngle,
	                                        int maximumGapValuePoleNumber,
	                                        float averageGapValue,
	                                        float roundnessValue,
	                                        LantariaPolarValue eccentricity,
	                                        LantariaPolarValue ellipticity)
		: base(entity.Identifier,
		       timeStamp,
		       dataFlags,
		       samplingSettings)
	{
		_configuration = entity;
		_value = value;
		_speed = speed;

		_minimumGapValue = minimumGapValue;
		_minimumGapAngle = minimumGapAngle;
		_minimumGapPoleNumber = minimumGapValuePoleNumber;

		_maximumGapValue = maximumGapValue;
		_maximumGapAngle = maximumGapAngle;
		_maximumGapPoleNumber = maximumGapValuePoleNumber;

		_averageGapValue = averageGapValue;

		_probeNumbers = probeNumbers;
		_roundnessValue = roundnessValue;
		_eccentricity = eccentricity;
		_ellipticity = ellipticity;
	}

	/// <summary>
	/// Leaves every field at its default; protobuf-net fills the ProtoMember fields, while
	/// Configuration stays null until assigned.
	/// </summary>
	public HydroStatorShapeWaveformDataItem()
	{
	}

	#endregion

	#region Public Methods

	public float[] GetElapsedTimeValues(SamplingMode samplingMode)
	{
		throw new NotSupportedException();
	}

	public bool CanGetElapsedTimeValues(SamplingMode samplingMode)
	{
		return false;
	} //CanGetElapsedTimeValues

	public DateTime[] GetTimeValues(SamplingMode samplingMode)
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Delegates to CanGetElapsedTimeValues, so it is false for every mode, matching GetTimeValues
	/// and TimeValues always throwing.
	/// </summary>
	public bool CanGetTimeValues(SamplingMode samplingMode)
	{
		return CanGetElapsedTimeValues(samplingMode);
	} //CanGetTimeValues

	#endregion

	#region Protected Methods

	/// <inheritdoc />
	protected override T GetConfiguration<T>()
	{
		// Yields null when the stored entity is not a T, including when no configuration is set.
		return _configuration as T;
	} //GetConfiguration

	/// <inheritdoc />
	protected override void SetConfiguration<T>(T configuration)
	{
		// A configuration of any other type leaves _configuration null rather than keeping the
		// previous entity.
		_configuration = configuration as HydroWaveformDataEntity;
	} //SetConfiguration

	#endregion

	#region Private Methods

	float[] GetAngleValues()
	{
		IConfigurationNode parent = Configuration.Parent;

		// Without a hydro layer parent or probe numbers the result is an empty array, which the
		// AngleValues cache then keeps.
		if (parent is not IHydroLayer layer || ProbeNumbers == null)
		{
			return Array.Empty<float>();
		}

		// Each probe number picks a probe from the layer's location-sorted list; its sensor
		// location is put into the mathematical angle convention and reference before the raw
		// value is taken, giving one angle per entry of ProbeNumbers in that order.
		return ProbeNumbers.Select(n => GetProbeAccordingToProbesSortedBySensorLocation(layer, n).SensorLocation.ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertToReference().Value).ToArray();
	} //GetAngleValues

	float[] GetPoleValues()
	{
		if (Configuration.Parent is not IHydroLayer layer || Configuration.ProcessingBlock is not HydroProcessingBlockBase processingBlock || _value == null)
		{
			return Array.Empty<float>(); 
		}

		// One slot per amplitude, filled in ProbeNumbers order; ProbeNumbers must have no more
		// entries than _value, and slots past its count stay 0.
		var poleValues = new float[_value.Length];
		int probeNumber = 0;

		foreach (var probe in ProbeNumbers.Select(n => GetProbeAccordingToProbesSortedBySensorLocation(layer, n).SensorLocation.ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertTo(SystemUnitsProvider.Units.Radian)))
		{
			// The radian angle in the polar waveform convention divided by 2π is the fraction of a
			// turn, e.g. π/2 gives 0.25.
			double angleFactor = probe.ConvertTo(SystemUnitsProvider.AngleConventions.PolarWaveform).Value / (2 * Math.PI);
			double poleNumber = processingBlock.PoleCount * angleFactor;

			// Poles are numbered from the probe angle, with half a pole added to land on the
			// pole's centre; e.g. PoleCount 40 and factor 0.25 give poleNumber 10, so 10.5 here
			// and 40 + 0.5 - 10 = 30.5 when counting counterclockwise.
			if (processingBlock.NumerotationDirection != RotationDirection.CounterClockwise)
			{
				poleValues[probeNumber++] = (float)(1 / 2d + poleNumber);
			}
			else
			{
				poleValues[probeNumber++] = (float)(processingBlock.PoleCount + 1 / 2f - poleNumber);
			}

		}
	
		return poleValues;
	}
	
	#endregion

	private IHydroProbe GetProbeAccordingToProbesSortedBySensorLocation(IHydroLayer layer, int probeNumber)
	{
		// The sorted probe list is taken from the first layer seen and reused for the item's
		// lifetime; probeNumber is a zero-based index into it.
		_probesSortedBySensorLocation ??= layer.GetProbesSortedBySensorLocation().ToArray();

		return _probesSortedBySensorLocation[probeNumber];
	}
	#region Class Members
	/// <summary>
	/// Tags 1 to 13 fix the wire format; renumbering them would stop previously stored items from
	/// reading back correctly.
	/// </summary>
	[ProtoMember(1)]
	readonly float[] _value;

	[ProtoMember(2)]
	readonly float? _speed;

	[ProtoMember(3)]
	readonly int[] _probeNumbers;

	[ProtoMember(4)]
	readonly float _roundnessValue;

	[ProtoMember(5)]
	readonly LantariaPolarValue _eccentricity;

	[ProtoMember(6)]
	readonly LantariaPolarValue _ellipticity;

	[ProtoMember(7)]
	readonly float _minimumGapValue;

	[ProtoMember(8)]
	readonly float _minimumGapAngle;

	[ProtoMember(9)]
	readonly int _minimumGapPoleNumber;

	[ProtoMember(10)]
	readonly float _maximumGapValue;

	[ProtoMember(11)]
	readonly float _maximumGapAngle;

	[ProtoMember(12)]
	readonly int _maximumGapPoleNumber;

	[ProtoMember(13)]
	readonly float _averageGapValue;

	/// <summary>
	/// Not serialized; these are rebuilt or reassigned after deserialization.
	/// </summary>
	[ProtoIgnore]
	HydroWaveformDataEntity _configuration;

	[ProtoIgnore]
	float[] _angleValues;

	[ProtoIgnore]
	float[] _poleValues;
	
	[ProtoIgnore]
	IHydroProbe[] _probesSortedBySensorLocation;
	#endregion

	#region Properties

	public float[] AmplitudeValues => _value;

	public DateTime[] TimeValues => GetTimeValues(SamplingSettings.Mode);

	public float[] AngleValues
	{
		get
		{
			// Computed on first access only; a later change of Configuration does not refresh an
			// already cached array.
			_angleValues ??= GetAngleValues();

			return _angleValues;
		}
	}

	public float[] PoleValues
	{
		get
		{
			_poleValues ??= GetPoleValues();

			return _poleValues;
		}
	}

	public int[] ProbeNumbers => _probeNumbers;

	public float RoundnessValue => _roundnessValue;

	public LantariaPolarValue Eccentricity => _eccentricity;

	public LantariaPolarValue Ellipticity => _ellipticity;

	public float MinimumGapValue => _minimumGapValue;

	public float MinimumGapAngle => _minimumGapAngle;

	public int MinimumGapPoleNumber => _minimumGapPoleNumber;

	public float MaximumGapValue => _maximumGapValue;

	public float MaximumGapAngle => _maximumGapAngle;

	public int MaximumGapPoleNumber => _maximumGapPoleNumber;

	public float AverageGapValue => _averageGapValue;

	public int PointCount => _value?.Length ?? 0;

	public float[] ElapsedTimeValues => GetElapsedTimeValues(SamplingSettings.Mode);

	/// <summary>
	/// Index of the last sample, e.g. 72 values give 71; -1 when there is no measurement.
	/// </summary>
	public int SynchronizationIndex => _value?.Length - 1 ?? -1;

	public TimeSpan SynchronizationIndexOffset => TimeSpan.Zero;

	public TimeSpan EndDeltaTime => TimeSpan.Zero;

	/// <inheritdoc />
	IWaveformDataEntity ILantariaWaveformDataItem.Configuration
	{
		get => GetConfiguration<IWaveformDataEntity>();
		// A value that is not a HydroWaveformDataEntity clears the configuration through
		// SetConfiguration.
		set => SetConfiguration(value);
	}

	public HydroWaveformDataEntity Configuration
	{
		get => _configuration;
		set => _configuration = value;
	}

	public override DataType DataType => DataType.Waveform;

	public override HydroDataType HydroDataType => HydroDataType.StatorShapeWaveform;

	public override bool HasMeasurement => _value != null;

	/// <summary>
	/// Estimated size: 4 bytes per amplitude and per probe number, 5 or 1 for speed, ten 4-byte
	/// scalars and 8 more; e.g. 72 amplitudes, 8 probes and a speed give 288 + 32 + 5 + 40 + 8 =
	/// 373 plus base.DataSize. ProbeNumbers must be non-null whenever _value is.
	/// </summary>
	public override long DataSize => (HasMeasurement ? _value.Length * sizeof(float) + ProbeNumbers.Length * sizeof(int) + (_speed.HasValue ? 5 : 1) + sizeof(float) + sizeof(int) + sizeof(float) + sizeof(float) + sizeof(int) + sizeof(float) + sizeof(float) + sizeof(int) + sizeof(float) + sizeof(float) + 4 + 4 : 1)
	                                 + base.DataSize;

	public override bool IsSpeedAvailable => _speed != null;

	/// <summary>
	/// Returns 0 when no speed was stored; check IsSpeedAvailable to tell that from a real zero.
	/// </summary>
	public override float Speed => _speed ?? default;

	#endregion
} //HydroStatorShapeWaveformDataItem
