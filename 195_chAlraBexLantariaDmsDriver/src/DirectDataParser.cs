/*
 * Turns direct-waveform packets into DmsDirectDataWaveformDataItem objects. The constructor keys
 * each entity by the first element of its device reference. Initialize looks up every named field
 * of the packet description once and caches its ValueElement under that name. Each getter then
 * reads raw bytes at the element's Section and DataSizeOffset with BitConverter. CreateItem takes
 * start values and the entity reference from the first section collection, and end values and the
 * timestamp from the last, joining the waveform samples of all collections in order. Initialize
 * must run before GetItemTimestamp or CreateItem, otherwise CheckInitialization throws
 * ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using IConsolidedLogger = ch.AlraBex.Lantaria.Logger;
using IDevice = ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice;
using IDirectWaveformDataEntity = ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDirectWaveformDataEntity;
using IWaveformDataEntity = ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IWaveformDataEntity;
using ILantariaWaveformDataItem = ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaWaveformDataItem;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal partial class DirectDataParser : ConfigIdValidator, IXnpDirectDataParser
{
	#region Constants

	private const string REFERENCE = "Reference";
	private const string TIMESTAMP_S = "TimestampS";
	private const string TIMESTAMP_NS = "TimestampNs";
	private const string START_DELTA_TIME = "StartDeltaTime";
	private const string START_SAMPLING_FREQUENCY = "StartSamplingFrequency";
	private const string START_SPEED = "StartSpeed";
	private const string START_DC = "StartDc";
	private const string START_CMV = "StartCmv";
	private const string END_DELTA_TIME = "EndDeltaTime";
	private const string END_SAMPLING_FREQUENCY = "EndSamplingFrequency";
	private const string END_SPEED = "EndSpeed";
	private const string END_DC = "EndDc";
	private const string END_CMV = "EndCmv";
	private const string FLAGS = "Flags";
	private const string POINTS_PER_REV = "PointsPerRev";
	private const string WAVEFORM = "Waveform";
	private const string TACHO_DELTA_TIME = "TachoDeltaTime";
	private const string TACHO_SAMPLE_OFFSET = "TachoSampleOffset";

	#endregion

	#region Fields

	private readonly IConsolidedLogger _logger = LoggerProvider.GetLogger(typeof(DirectDataParser));
	private bool _initialized;

	private readonly IDevice _device;

	private ArrayElement _waveformElement;
	private Dictionary<string, ValueElement> _configurationMapping;

	#endregion

	#region Properties

	/// <summary>
	/// Keyed by the first element of each entity's device reference. Dictionary.Add throws
	/// ArgumentException if two entities share that value, so such a set fails in the constructor.
	/// </summary>
	public Dictionary<uint, IDirectWaveformDataEntity> EntityReferences { get; } = new();
	private XnpDataTimestampSetter _dataTimestampSetter;

	#endregion

	#region Constructors

	public DirectDataParser(IDevice device, IEnumerable<IDirectWaveformDataEntity> directWaveformDataEntities, int configId) : base(configId)
	{
		_device = device;
		foreach (var waveformDataEntity in directWaveformDataEntities)
		{
			// Only index 0 of the reference list is used as the key; any further elements are
			// ignored.
			EntityReferences.Add(DeviceReference.GetReferenceOnDevice(waveformDataEntity)[0], waveformDataEntity);
		}
	}
	#endregion

	#region Methods

	public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
	{
		// The base Initialize runs first because the lookups below go through Parser.
		Initialize(packetDescription);
		_dataTimestampSetter = dataTimestampSetter;
		try
		{
			_waveformElement = Parser.GetDataBlockArrayElement(WAVEFORM);
			// The array element's OffsetRef and SizeRef names are mapped next to the fixed fields.
			// If either name equals one of the constants, the initializer throws on the duplicate
			// key, and that error is then wrapped below.
			_configurationMapping = new()
			{
				{ _waveformElement.OffsetRef, Parser.GetDataBlockValueElement(_waveformElement.OffsetRef) },
				{ _waveformElement.SizeRef, Parser.GetDataBlockValueElement(_waveformElement.SizeRef) },
				{ REFERENCE, Parser.GetDataBlockValueElement(REFERENCE) },
				{ TIMESTAMP_S, Parser.GetDataBlockValueElement(TIMESTAMP_S) },
				{ TIMESTAMP_NS, Parser.GetDataBlockValueElement(TIMESTAMP_NS) },
				{ TACHO_DELTA_TIME, Parser.GetDataBlockValueElement(TACHO_DELTA_TIME) },
				{ TACHO_SAMPLE_OFFSET, Parser.GetDataBlockValueElement(TACHO_SAMPLE_OFFSET) },

				{ START_DELTA_TIME, Parser.GetDataBlockValueElement(START_DELTA_TIME) },
				{ START_SAMPLING_FREQUENCY, Parser.GetDataBlockValueElement(START_SAMPLING_FREQUENCY) },
				{ START_SPEED, Parser.GetDataBlockValueElement(START_SPEED) },
				{ START_DC, Parser.GetDataBlockValueElement(START_DC) },
				{ START_CMV, Parser.GetDataBlockValueElement(START_CMV) },
				{ END_DELTA_TIME, Parser.GetDataBlockValueElement(END_DELTA_TIME) },
				{ END_SAMPLING_FREQUENCY, Parser.GetDataBlockValueElement(END_SAMPLING_FREQUENCY) },
				{ END_SPEED, Parser.GetDataBlockValueElement(END_SPEED) },
				{ END_DC, Parser.GetDataBlockValueElement(END_DC) },
				{ END_CMV, Parser.GetDataBlockValueElement(END_CMV) },
				{ FLAGS, Parser.GetDataBlockValueElement(FLAGS) },
				{ POINTS_PER_REV, Parser.GetDataBlockValueElement(POINTS_PER_REV) }
			};
		}
		catch (Exception ex)
		{
			// Exceptions that ExceptionHelper.IsUnwrappable accepts are rethrown unchanged. Every
			// other failure becomes a FormatException that keeps the original as its inner
			// exception.
			if (ExceptionHelper.IsUnwrappable(ex))
			{
				throw;
			}
			throw new FormatException("Could not create configuration mapping", ex);
		}

		// Set only after every lookup succeeded, so a first Initialize that throws leaves the
		// parser rejecting all reads.
		_initialized = true;
	}

	/// <summary>
	/// Reads only the timestamp fields and skips the config id check that CreateItem does.
	/// </summary>
	public XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
	{
		CheckInitialization();
		return GetTimestamp(sectionCollection);
	}

	public ILantariaWaveformDataItem CreateItem(IEnumerable<XnpSectionCollection> sectionCollections, TimeSpan deviceToServerConversionOffset, List<DateTime> tachoTimestamps)
	{
		CheckInitialization();

		// First throws InvalidOperationException on an empty sequence. The sequence is enumerated
		// three times (First, Last, foreach), so a lazily built one is produced three times.
		var startSectionCollection = sectionCollections.First();
		// Only the first collection's config id is checked.
		CheckDataConfigId(startSectionCollection);
		var startSpeed = GetStartSpeed(startSectionCollection);
		var pointsPerRev = GetPointCountPerRotation(startSectionCollection);
		var startSamplingFrequency = GetStartSamplingFrequency(startSectionCollection);
		var startDc = GetStartDc(startSectionCollection);
		var startCmv = GetStartCmv(startSectionCollection);
		var startDeltaTime = GetStartDeltaTime(startSectionCollection);
		// The raw uint is cast to the flags enum without validation, so unknown bits pass through.
		var streamFlags = (DmsDataFlags)GetFlags(startSectionCollection);
		// GetReference throws if the value is not a known key, which keeps the indexer lookup
		// further down from failing.
		var entityDeviceReference = GetReference(startSectionCollection);

		var endSectionCollection = sectionCollections.Last();
		var endSpeed = GetEndSpeed(endSectionCollection);
		var endSamplingFrequency = GetEndSamplingFrequency(endSectionCollection);
		var endDc = GetEndDc(endSectionCollection);
		var endCmv = GetEndCmv(endSectionCollection);
		var tachoSampleOffset = GetTachoSampleOffset(endSectionCollection);
		var endDeltaTime = GetEndDeltaTime(endSectionCollection);
		var tachoDeltaTime = GetTachoDeltaTime(endSectionCollection);
		// The item timestamp comes from the last collection, not the first.
		var itemTimestamp = GetTimestamp(endSectionCollection);
		var values = new List<float>();
		foreach (var sectionCollection in sectionCollections)
		{
			// Samples are appended in enumeration order, so the array holds the collections back
			// to back.
			values.AddRange(GetData(sectionCollection));
		}

		var entity = EntityReferences[entityDeviceReference];
		// True only when the entity has a speed reference and both speeds are non-negative. For
		// example, startSpeed -1 with endSpeed 300 gives false.
		bool hasSpeedReference = entity.SpeedReference is not null && startSpeed >= 0 && endSpeed >= 0;

		// -1 is accepted without a warning. Any other negative value, such as -2.5, is logged, and
		// the item is still built.
		if (!startSpeed.Equals(-1f) && startSpeed < 0)
		{
			_logger.Warning("Device {0}: start speed has value {1} but should be equal to {2} or positive", _device.Name, startSpeed, streamFlags);
		}

		if (!endSpeed.Equals(-1f) && endSpeed < 0)
		{
			_logger.Warning("Device {0}: end speed has value {1} but should be equal to {2} or positive", _device.Name, endSpeed, streamFlags);
		}

		// Converts the device time to server time using the caller's offset.
		var serverTimestamp = _dataTimestampSetter.GetTimestamp(itemTimestamp.Time, deviceToServerConversionOffset);
		// The format strings are only built when debug logging is on.
		if (_logger.DebugEnabled)
		{
			_logger.Trace("DeviceTimestamp: {0}s, ServerTimestamp: {1}s, Offset: {2}s", itemTimestamp.Time.ToString("o"), serverTimestamp.ToString("o"), deviceToServerConversionOffset.ToString("c"));
		}

		var directDataWaveformDataItem = new DmsDirectDataWaveformDataItem(
			(IDmsWaveformDataEntity)entity,
			serverTimestamp,
			values.ToArray(),
			DmsSamplingSettings.GetSamplingSettings(pointsPerRev, startSamplingFrequency),
			hasSpeedReference,
			startSpeed,
			endSpeed,
			startDeltaTime,
			endDeltaTime,
			startSamplingFrequency,
			endSamplingFrequency,
			startDc,
			endDc,
			startCmv,
			endCmv,
			streamFlags,
			pointsPerRev,
			tachoDeltaTime,
			tachoSampleOffset,
			tachoTimestamps
		);

		return directDataWaveformDataItem;
	}

	private void CheckInitialization()
	{
		if (!_initialized)
			throw new ApplicationException("DirectDataParser object has not been initialized.");
	}

	private XnpDateTime GetTimestamp(XnpSectionCollection sectionCollection)
	{
		var referenceSeconds = _configurationMapping[TIMESTAMP_S];
		// ToUInt32 reads 4 bytes at the offset in machine byte order and throws if fewer than 4
		// bytes remain in Data.
		var seconds = BitConverter.ToUInt32(sectionCollection[referenceSeconds.Section].Data, referenceSeconds.DataSizeOffset);

		var referenceNanoseconds = _configurationMapping[TIMESTAMP_NS];
		var nanoseconds = BitConverter.ToUInt32(sectionCollection[referenceNanoseconds.Section].Data, referenceNanoseconds.DataSizeOffset);
		// Seconds and nanoseconds are separate 32-bit fields combined by XnpDateTime.
		return new XnpDateTime(seconds, nanoseconds);
	}

	private uint GetReference(XnpSectionCollection sectionCollection)
	{
		var reference = _configurationMapping[REFERENCE];
		var entityDeviceReference = BitConverter.ToUInt32(sectionCollection[reference.Section].Data, reference.DataSizeOffset);
		if (!EntityReferences.ContainsKey(entityDeviceReference))
		{
			throw new ArgumentException("Cannot build a WaveformDataItem without an Entity reference", nameof(sectionCollection));
		}
		return entityDeviceReference;
	}

	private TimeSpan GetTachoDeltaTime(XnpSectionCollection sectionCollection)
	{
		var deltaTime = _configurationMapping[TACHO_DELTA_TIME];
		// The field holds seconds as a 32-bit float, which XnpDeltaTime turns into a TimeSpan.
		var deltaTimeSeconds = BitConverter.ToSingle(sectionCollection[deltaTime.Section].Data, deltaTime.DataSizeOffset);
		var xnpDeltaTime = new XnpDeltaTime(deltaTimeSeconds);
		return xnpDeltaTime.DeltaTime;
	}

	private float GetStartSpeed(XnpSectionCollection sectionCollection)
	{
		var speed = _configurationMapping[START_SPEED];
		return BitConverter.ToSingle(sectionCollection[speed.Section].Data, speed.DataSizeOffset);
	}

	private float GetEndSpeed(XnpSectionCollection sectionCollection)
	{
		var speed = _configurationMapping[END_SPEED];
		return BitConverter.ToSingle(sectionCollection[speed.Section].Data, speed.DataSizeOffset);
	}

	private int GetPointCountPerRotation(XnpSectionCollection sectionCollection)
	{
		var pointsPerRev = _configurationMapping[POINTS_PER_REV];
		// Read as a signed 32-bit integer, so a negative value reaches the sampling settings
		// unchanged.
		return BitConverter.ToInt32(sectionCollection[pointsPerRev.Section].Data, pointsPerRev.DataSizeOffset);
	}

	private uint GetFlags(XnpSectionCollection sectionCollection)
	{
		var flags = _configurationMapping[FLAGS];
		return BitConverter.ToUInt32(sectionCollection[flags.Section].Data, flags.DataSizeOffset);
	}

	private float GetStartSamplingFrequency(XnpSectionCollection sectionCollection)
	{
		var samplingFrequency = _configurationMapping[START_SAMPLING_FREQUENCY];
		return BitConverter.ToSingle(sectionCollection[samplingFrequency.Section].Data, samplingFrequency.DataSizeOffset);
	}

	private float GetEndSamplingFrequency(XnpSectionCollection sectionCollection)
	{
		var samplingFrequency = _configurationMapping[END_SAMPLING_FREQUENCY];
		return BitConverter.ToSingle(sectionCollection[samplingFrequency.Section].Data, samplingFrequency.DataSizeOffset);
	}

	private float GetStartDc(XnpSectionCollection sectionCollection)
	{
		var dc = _configurationMapping[START_DC];
		return BitConverter.ToSingle(sectionCollection[dc.Section].Data, dc.DataSizeOffset);
	}

	private float GetStartCmv(XnpSectionCollection sectionCollection)
	{
		var cmv = _configurationMapping[START_CMV];
		return BitConverter.ToSingle(sectionCollection[cmv.Section].Data, cmv.DataSizeOffset);
	}

	private float GetEndCmv(XnpSectionCollection sectionCollection)
	{
		var cmv = _configurationMapping[END_CMV];
		return BitConverter.ToSingle(sectionCollection[cmv.Section].Data, cmv.DataSizeOffset);
	}

	private float GetEndDc(XnpSectionCollection sectionCollection)
	{
		var dc = _configurationMapping[END_DC];
		return BitConverter.ToSingle(sectionCollection[dc.Section].Data, dc.DataSizeOffset);
	}

	private TimeSpan GetStartDeltaTime(XnpSectionCollection sectionCollection)
	{
		var deltaTime = _configurationMapping[START_DELTA_TIME];
		var deltaTimeSeconds = BitConverter.ToSingle(sectionCollection[deltaTime.Section].Data, deltaTime.DataSizeOffset);
		// Only the start delta time maps an infinite value, positive or negative, to
		// TimeSpan.Zero. The end and tacho delta times pass their float straight to XnpDeltaTime.
		if (float.IsInfinity(deltaTimeSeconds))
			return TimeSpan.Zero;

		var xnpDeltaTime = new XnpDeltaTime(deltaTimeSeconds);
		return xnpDeltaTime.DeltaTime;
	}

	private float GetTachoSampleOffset(XnpSectionCollection sectionCollection)
	{
		var offsetConfig = _configurationMapping[TACHO_SAMPLE_OFFSET];
		// Returned as a raw float; no conversion to time is made here.
		return BitConverter.ToSingle(sectionCollection[offsetConfig.Section].Data, offsetConfig.DataSizeOffset);
	}

	private TimeSpan GetEndDeltaTime(XnpSectionCollection sectionCollection)
	{
		var deltaTime = _configurationMapping[END_DELTA_TIME];

		var deltaTimeSeconds = BitConverter.ToSingle(sectionCollection[deltaTime.Section].Data, deltaTime.DataSizeOffset);
		var xnpDeltaTime = new XnpDeltaTime(deltaTimeSeconds);
		return xnpDeltaTime.DeltaTime;
	}

	#endregion
}
