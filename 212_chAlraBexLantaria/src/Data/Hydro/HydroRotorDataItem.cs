/*
 * Holds one rotor air-gap measurement as a protobuf-serializable record: per-pole minimum gap
 * values with their indexes and severities, the extreme and average gaps, roundness, eccentricity,
 * ellipticity and timing offsets. All of these are fixed at construction. Time, step-boundary time
 * and angle arrays are derived on first read and cached in fields marked ProtoIgnore, so they are
 * never serialized and are rebuilt after loading. Time arrays scale the stored indexes by a time
 * per step taken from LantariaMath, using the sampling settings and speed. The angle array needs
 * Configuration to be assigned, either by an entity constructor or through SetConfiguration.
 */
using System;
using System.Linq;
using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Data.Hydro
{
	/// <summary>
	/// ProtoMember numbers 1 to 21 identify the fields on the wire, so renumbering or reusing one
	/// stops previously serialized items from reading back correctly.
	/// </summary>
	[ProtoContract]
	public class HydroRotorDataItem : HydroDynamicDataItem, IHydroRotorDataItem
	{
		/// <summary>
		/// Used only when no time per step can be obtained, in which case the two time-array
		/// methods fall back to a step of 1.
		/// </summary>
		[ProtoIgnore]
		private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Hydro.HydroRotorDataItem");

		/// <summary>
		/// Null means no speed was measured: IsSpeedAvailable is then false and Speed reads 0.
		/// </summary>
		[ProtoMember(1)]
		float? _speed;

		[ProtoMember(2)]
		readonly int _pointsCountInRawWaveform;

		[ProtoMember(3)]
		readonly int _synchronizationIndex;

		[ProtoMember(4)]
		readonly TimeSpan _synchronizationIndexOffset;

		[ProtoMember(5)]
		readonly int[] _poleValues;

		[ProtoMember(6)]
		readonly int[] _minGapValuesIndexes;          // in 64 samples per revolution

		[ProtoMember(7)]
		readonly float[] _poleValuesIndexes;          // in 64 samples per revolution

		[ProtoMember(8)]
		readonly float[] _minGapValues;

		[ProtoMember(9)]
		readonly SeverityLevel[] _severities;

		[ProtoMember(10)]
		readonly float _minimumGapValue;

		[ProtoMember(11)]
		readonly float _minimumGapValueAngle;

		[ProtoMember(12)]
		readonly int _minimumGapValuePoleNumber;

		[ProtoMember(13)]
		readonly float _maximumGapValue;

		[ProtoMember(14)]
		readonly float _maximumGapValueAngle;

		[ProtoMember(15)]
		readonly int _maximumGapValuePoleNumber;

		[ProtoMember(16)]
		readonly float _averageGapValue;

		[ProtoMember(17)]
		readonly LantariaPolarValue _rotorEccentricity;

		[ProtoMember(18)]
		readonly LantariaPolarValue _rotorEllipticity;

		[ProtoMember(19)]
		readonly float _rotorRoundnessValue;

		[ProtoMember(20)]
		readonly TimeSpan _startDeltaTime;

		[ProtoMember(21)]
		readonly TimeSpan _endDeltaTime;

		/// <summary>
		/// Lazy caches, null until their property is first read; they are never reset, so later
		/// changes to speed or sampling settings are not reflected.
		/// </summary>
		[ProtoIgnore]
		float[] _angleValues;

		[ProtoIgnore]
		float[] _timeValues;

		[ProtoIgnore]
		float[] _stepBoundaryTimeValues;

		/// <summary>
		/// Not serialized; after deserialization it stays null until it is assigned.
		/// </summary>
		[ProtoIgnore]
		HydroRotorDataEntity _configuration;

		public override DataType DataType { get; } = DataType.Rotor;

		public override HydroDataType HydroDataType { get; } = HydroDataType.RotorData;

		/// <summary>
		/// Only the minimum-gap array decides this, so the entity-and-timestamp constructor, which
		/// passes null arrays, gives an item with no measurement.
		/// </summary>
		public override bool HasMeasurement { get { return _minGapValues != null; } }

		public override bool IsSpeedAvailable { get { return _speed != null; } }

		public override Single Speed => _speed ?? 0;

		/// <summary>
		/// An assigned value that is not a HydroRotorDataEntity leaves Configuration null because
		/// of the as-cast.
		/// </summary>
		IRotorDataEntity ILantariaRotorDataItem.Configuration { get { return Configuration; } set { Configuration = value as HydroRotorDataEntity; } }

		/// <summary>
		/// Counts 4 bytes per array element, 1 per severity, and a fixed block for the scalars,
		/// with speed counted as a 1-byte flag plus 4 bytes when present. With four 10-entry
		/// arrays, 10 severities and a speed, this is 160 + 10 + 85 = 255 plus the base size;
		/// without a speed it is 251. When HasMeasurement is true, all four arrays and Severities
		/// must be non-null, or reading this throws.
		/// </summary>
		public override long DataSize =>
			(HasMeasurement
				? MinGapValues.Length * 4 +
				PoleValues.Length * 4 +
				MinGapValuesIndexes.Length * 4 +
				PoleValuesIndexes.Length * 4 +
				(Severities.Length) +
				4 + 4 + (_speed == null ? 1 : 1 + 4) + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 8 + 8 + 8
				: 1) + base.DataSize;


		public HydroRotorDataEntity Configuration
		{
			get { return _configuration; }
			set { _configuration = value; }
		}

		public Int32 PointsCountInRawWaveform { get { return _pointsCountInRawWaveform; } }
		public Int32 SynchronizationIndex { get { return _synchronizationIndex; } }
		public TimeSpan SynchronizationIndexOffset { get { return _synchronizationIndexOffset; } }

		/// <summary>
		/// Computed once, in the item's own sampling mode, from MinGapValuesIndexes; that array
		/// must be non-null when this is first read.
		/// </summary>
		public Single[] TimeValues
		{
			get
			{
				if (_timeValues == null)
				{
					_timeValues = GetTimeValues(SamplingSettings.Mode);
				}

				return _timeValues;
			}
		}

		/// <summary>
		/// Computed once, like TimeValues, but from PoleValuesIndexes.
		/// </summary>
		public Single[] StepBoundaryTimeValues
		{
			get
			{
				if (_stepBoundaryTimeValues == null)
				{
					_stepBoundaryTimeValues = GetStepBoundaryTimeValues(SamplingSettings.Mode);
				}
				return _stepBoundaryTimeValues;
			}
		}

		/// <summary>
		/// Needs Configuration to be set and its ProcessingBlock to be a HydroProcessingBlockBase;
		/// otherwise the null access or the direct cast throws.
		/// </summary>
		public Single[] AngleValues
		{
			get
			{
				if (_angleValues == null)
				{
					var procBlock = (HydroProcessingBlockBase)Configuration.ProcessingBlock;
					var poleCount = procBlock.PoleCount;
					// Angle between neighbouring poles, for example π/6 ≈ 0.5236 rad for 12 poles.
					var angleIncreasement = (2 * (Single)Math.PI) / poleCount;

					// When poles are not numbered clockwise, the step is negated so that numbering
					// runs the other way around the rotor.
					if (procBlock.NumerotationDirection != RotationDirection.Clockwise)
					{
						angleIncreasement = -angleIncreasement;
					}

					// Steps back from the minimum-gap angle by π/2 and by (pole number − 1) steps,
					// treating pole numbers as 1-based. Example: minimum at pole 3, angle π, 12
					// clockwise poles gives π − π/2 − 2·π/6 = π/6.
					var startAngle = MinimumGapValueAngle - ((Single)Math.PI / 2);
					startAngle -= (MinimumGapValuePoleNumber - 1) * angleIncreasement;

					var angelValuesTmp = HydroMath.CalculateSignatureDataItemConfigurationAngleValues(procBlock, PoleValues, startAngle);

					// Adds π/2 back and reduces modulo 2π. Float % keeps the sign of its left
					// operand, so results lie in (−2π, 2π). Example: 7 + 1.5708 = 8.5708 becomes
					// 2.2876.
					_angleValues = angelValuesTmp.Select(a => ((a + (Single)(Math.PI / 2)) % ((Single)Math.PI * 2))).ToArray();
				}

				return _angleValues;
			}
		}

		public Int32[] PoleValues { get { return _poleValues; } }

		public Int32[] MinGapValuesIndexes { get { return _minGapValuesIndexes; } }

		public Single[] PoleValuesIndexes { get { return _poleValuesIndexes; } }
		public Single[] MinGapValues { get { return _minGapValues; } }
		public SeverityLevel[] Severities { get { return _severities; } }

		public Single MinimumGapValue { get { return _minimumGapValue; } }                        // in mm
		public Single MinimumGapValueAngle { get { return _minimumGapValueAngle; } }                  // in (Rad)
		public Int32 MinimumGapValuePoleNumber { get { return _minimumGapValuePoleNumber; } }

		public Single MaximumGapValue { get { return _maximumGapValue; } }                        // in mm
		public Single MaximumGapValueAngle { get { return _maximumGapValueAngle; } }                  // in (Rad)
		public Int32 MaximumGapValuePoleNumber { get { return _maximumGapValuePoleNumber; } }

		public Single AverageGapValue { get { return _averageGapValue; } }      // in mm

		public LantariaPolarValue RotorEccentricity { get { return _rotorEccentricity; } }
		public LantariaPolarValue RotorEllipticity { get { return _rotorEllipticity; } }
		public Single RotorRoundnessValue { get { return _rotorRoundnessValue; } }

		public TimeSpan StartDeltaTime { get { return _startDeltaTime; } }
		public TimeSpan EndDeltaTime { get { return _endDeltaTime; } }
	

		/// <summary>
		/// Stores the array references exactly as passed and checks neither lengths nor nulls.
		/// </summary>
		public HydroRotorDataItem(
			ILantariaDataEntityIdentifier identifier,
			DateTime timeStamp,
			DataFlags dataFlags,
			HydroSamplingSettings samplingSettings,

			Int32 pointsCountInRawWaveform,
			Int32 synchronizationIndex,  //index of the waveform sample corresponding to rotation reference sensor
			Single[] minGapValues, // floating array of size: nbr of poles [mm]
			Int32[] poleValues, // int array of indexes
			Int32[] minGapValuesIndexes, // indexes of measurements mapped to 64 points per rev array
			Single[] poleValuesIndexes, // indexes of poles converted to 64 points per rev array
			SeverityLevel[] severities, // array of severity flags
			Single? speed,
			Single minimumGapValue, // [mm]
			Single minimumGapValueAngle, // [Rad]
			Int32 minimumGapValuePoleNumber,
			Single maximumGapValue, // [mm]
			Single maximumGapValueAngle, // [Rad]
			Int32 maximumGapValuePoleNumber,
			Single averageGapValue, // [mm]
			Single rotorRoundnessValue,
			LantariaPolarValue rotorEccentricity,
			LantariaPolarValue rotorEllipticity,
			TimeSpan synchronizationIndexOffset,
			TimeSpan startDeltaTime,
			TimeSpan endDeltaTime)
			: base(identifier, timeStamp, dataFlags, samplingSettings)
		{
			_pointsCountInRawWaveform = pointsCountInRawWaveform;
			_synchronizationIndex = synchronizationIndex;

			_minGapValues = minGapValues;
			_poleValues = poleValues;
			_minGapValuesIndexes = minGapValuesIndexes;
			_poleValuesIndexes = poleValuesIndexes;
			_severities = severities;

			_minimumGapValue = minimumGapValue;
			_minimumGapValueAngle = minimumGapValueAngle;
			_minimumGapValuePoleNumber = minimumGapValuePoleNumber;

			_maximumGapValue = maximumGapValue;
			_maximumGapValueAngle = maximumGapValueAngle;
			_maximumGapValuePoleNumber = maximumGapValuePoleNumber;

			_averageGapValue = averageGapValue;
			_speed = speed;

			_synchronizationIndexOffset = synchronizationIndexOffset;

			_startDeltaTime = startDeltaTime;
			_endDeltaTime = endDeltaTime;

			_rotorRoundnessValue = rotorRoundnessValue;
			_rotorEccentricity = rotorEccentricity;
			_rotorEllipticity = rotorEllipticity;
		}

		// old constructor, just for old parsers
		public HydroRotorDataItem(
			ILantariaDataEntityIdentifier identifier,
			DateTime timeStamp,
			DataFlags dataFlags,
			HydroSamplingSettings samplingSettings,

			Int32 pointsCountInRawWaveform,
			Int32 synchronizationIndex,  //index of the waveform sample corresponding to rotation reference sensor
			Single[] minGapValues, // floating array of size: nbr of poles [mm]
			Int32[] poleValues, // int array of indexes
			Int32[] minGapValuesIndexes, // indexes of measurements mapped to 64 points per rev array
			Single[] poleValuesIndexes, // indexes of poles converted to 64 points per rev array
			SeverityLevel[] severities, // array of severity flags
			Single? speed,
			Single minimumGapValue, // [mm]
			Single minimumGapValueAngle, // [Rad]
			Int32 minimumGapValuePoleNumber,
			Single maximumGapValue, // [mm]
			Single maximumGapValueAngle, // [Rad]
			Int32 maximumGapValuePoleNumber,
			Single averageGapValue, // [mm]
			TimeSpan synchronizationIndexOffset,
			TimeSpan startDeltaTime,
			TimeSpan endDeltaTime)
			: this(identifier, timeStamp, dataFlags, samplingSettings,
				pointsCountInRawWaveform, synchronizationIndex,
				minGapValues, poleValues, minGapValuesIndexes, poleValuesIndexes, severities,
				speed, minimumGapValue, minimumGapValueAngle, minimumGapValuePoleNumber,
				maximumGapValue, maximumGapValueAngle, maximumGapValuePoleNumber, averageGapValue,
				Single.NaN, new LantariaPolarValue(Single.NaN, Single.NaN), new LantariaPolarValue(Single.NaN, Single.NaN),
				synchronizationIndexOffset, startDeltaTime, endDeltaTime)
		{
		}
		/// <summary>
		/// Reads the identifier from entity, so entity must be non-null; Configuration is assigned
		/// only after the chained constructor has run.
		/// </summary>
		public HydroRotorDataItem(
			HydroRotorDataEntity entity,
			DateTime timeStamp,
			DataFlags dataFlags,
			HydroSamplingSettings samplingSettings,

			Int32 pointsCountInRawWaveform,
			Int32 synchronizationIndex,  //index of the waveform sample corresponding to rotation reference sensor
			Single[] minGapValues, // floating array of size: nbr of poles [mm]
			Int32[] poleValues, // int array of indexes
			Int32[] minGapValuesIndexes, // indexes of measurements mapped to 64 points per rev array
			Single[] poleValuesIndexes, // indexes of poles converted to 64 points per rev array
			SeverityLevel[] severities, // array of severity flags
			Single? speed,
			Single minimumGapValue, // [mm]
			Single minimumGapValueAngle, // [Rad]
			Int32 minimumGapValuePoleNumber,
			Single maximumGapValue, // [mm]
			Single maximumGapValueAngle, // [Rad]
			Int32 maximumGapValuePoleNumber,
			Single averageGapValue, // [mm]
			Single rotorRoundnessValue,
			LantariaPolarValue rotorEccentricity,
			LantariaPolarValue rotorEllipticity,
			TimeSpan synchronizationIndexOffset,
			TimeSpan startDeltaTime,
			TimeSpan endDeltaTime)
			: this(entity.Identifier, timeStamp, dataFlags, samplingSettings,
				pointsCountInRawWaveform, synchronizationIndex,
				minGapValues, poleValues, minGapValuesIndexes, poleValuesIndexes, severities,
				speed, minimumGapValue, minimumGapValueAngle, minimumGapValuePoleNumber,
				maximumGapValue, maximumGapValueAngle, maximumGapValuePoleNumber, averageGapValue,
				rotorRoundnessValue, rotorEccentricity, rotorEllipticity,
				synchronizationIndexOffset, startDeltaTime, endDeltaTime)
		{
			Configuration = entity;
		}

		// old constructor for old parsers
		public HydroRotorDataItem(
			HydroRotorDataEntity entity,
			DateTime timeStamp,
			DataFlags dataFlags,
			HydroSamplingSettings samplingSettings,

			Int32 pointsCountInRawWaveform,
			Int32 synchronizationIndex,  //index of the waveform sample corresponding to rotation reference sensor
			Single[] minGapValues, // floating array of size: nbr of poles [mm]
			Int32[] poleValues, // int array of indexes
			Int32[] minGapValuesIndexes, // indexes of measurements mapped to 64 points per rev array
			Single[] poleValuesIndexes, // indexes of poles converted to 64 points per rev array
			SeverityLevel[] severities, // array of severity flags
			Single? speed,
			Single minimumGapValue, // [mm]
			Single minimumGapValueAngle, // [Rad]
			Int32 minimumGapValuePoleNumber,
			Single maximumGapValue, // [mm]
			Single maximumGapValueAngle, // [Rad]
			Int32 maximumGapValuePoleNumber,
			Single averageGapValue, // [mm]
			TimeSpan synchronizationIndexOffset,
			TimeSpan startDeltaTime,
			TimeSpan endDeltaTime)
			: this(entity.Identifier, timeStamp, dataFlags, samplingSettings,
				pointsCountInRawWaveform, synchronizationIndex,
				minGapValues, poleValues, minGapValuesIndexes, poleValuesIndexes, severities,
				speed, minimumGapValue, minimumGapValueAngle, minimumGapValuePoleNumber,
				maximumGapValue, maximumGapValueAngle, maximumGapValuePoleNumber, averageGapValue,
				synchronizationIndexOffset, startDeltaTime, endDeltaTime)
		{
			// Chains through the old-parser overload, so roundness, eccentricity and ellipticity
			// end up NaN.
			Configuration = entity;
		}

		/// <summary>
		/// Builds an empty item: null arrays make HasMeasurement false, speed and sampling settings
		/// are null, and both pole numbers are −1.
		/// </summary>
		public HydroRotorDataItem(HydroRotorDataEntity entity,
			DateTime timeStamp) : this(entity.Identifier,
			timeStamp, DataFlags.None, null,
			0, 0, null, null, null, null, null,
			null, 0.0f, 0.0f, -1, 0.0f, 0.0f, -1, 0.0f,
			TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero)
		{
			Configuration = entity;
		}

		/// <summary>
		/// Leaves every field at its default, so Configuration must be assigned before AngleValues
		/// is read.
		/// </summary>
		public HydroRotorDataItem()
		{
		}

		/// <summary>
		/// Time values can be produced in the item's own mode whenever a measurement exists; any
		/// other mode also needs a known, non-zero speed. Example: a different mode with speed 0
		/// returns false.
		/// </summary>
		public bool CanGetTimeValues(SamplingMode samplingMode)
		{
			if (!HasMeasurement)
			{
				return false;
			}

			if (SamplingSettings.Mode == samplingMode)
			{
				return true;
			}

			if (!IsSpeedAvailable)
			{
				return false;
			}

			return !Speed.Equals(0.0f);
		}

		/// <summary>
		/// When no time per step is available, falls back to 1, so each result equals its pole
		/// index as a float. Example: index 16 with a step of 0.002 gives 0.032. The result is not
		/// cached; only StepBoundaryTimeValues caches.
		/// </summary>
		public float[] GetStepBoundaryTimeValues(SamplingMode samplingMode)
		{
			var gotTime = LantariaMath.TryGetStepTimeValue(samplingMode, SamplingSettings, Speed, out var timePerStep);

			if (!gotTime)
			{
				_logger.Error("Could not get time per step in GetStepBoundaryTimeValues.  Value: {0}", timePerStep);
				timePerStep = 1.0f;
			}

			var startValue = 0;
			Single[] result = new Single[PoleValuesIndexes.Length];
			for (var i = 0; i < result.Length; i++)
			{
				result[i] = startValue + (PoleValuesIndexes[i] * timePerStep);
			}

			return result;
		}

		/// <summary>
		/// Same mapping as GetStepBoundaryTimeValues but over the integer minimum-gap indexes; this
		/// method does not cache its result.
		/// </summary>
		public Single[] GetTimeValues(SamplingMode samplingMode)
		{
			var gotTime = LantariaMath.TryGetStepTimeValue(samplingMode, SamplingSettings, Speed, out var timePerStep);

			if (!gotTime)
			{
				_logger.Error("Could not get time per step in GetMinGapTimeValues.  Value: {0}", timePerStep);
				timePerStep = 1.0f;
			}

			var startValue = 0;
			Single[] result = new Single[MinGapValuesIndexes.Length];
			for (var i = 0; i < result.Length; i++)
			{
				result[i] = startValue + (MinGapValuesIndexes[i] * timePerStep);
			}

			return result;
		}

		/// <summary>
		/// Returns null when Configuration is null or is not a T.
		/// </summary>
		protected override T GetConfiguration<T>()
		{
			return Configuration as T;
		}

		/// <summary>
		/// Anything that is not a HydroRotorDataEntity clears Configuration to null.
		/// </summary>
		protected override void SetConfiguration<T>(T configuration)
		{
			Configuration = configuration as HydroRotorDataEntity;
		}
	}
}
