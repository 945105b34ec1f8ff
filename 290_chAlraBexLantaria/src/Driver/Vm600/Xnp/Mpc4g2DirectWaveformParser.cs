/*
 * Turns raw packets of waveform data from a device into waveform data items, with field positions
 * taken from a packet description. The constructor indexes the configured waveform entities by
 * their device reference. Initialize then resolves each named field to a section and byte offset.
 * It must finish before GetItemTimestamp or CreateItem, which otherwise throw. CreateItem reads
 * the header fields from the first section collection and the end-of-capture fields from the last,
 * and joins the waveform data of all collections in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using DeviceDriver = ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Driver.Vm600.Xnp;

internal partial class Mpc4g2DirectWaveformParser : ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Mpc4g2ConfigIdValidator, DeviceDriver.IXnpDirectDataParser, DeviceDriver.IXnpDataParser, DeviceDriver.IXnpParser
{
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

	/// <summary>
	/// Set only as the last step of Initialize, so it stays false if any field lookup throws, and
	/// CheckInitialization keeps rejecting calls.
	/// </summary>
	private bool _initialized;

	private readonly Logger _logger = LoggerProvider.GetLogger(typeof(Mpc4g2DirectWaveformParser).FullName);

	private readonly ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice _device;

	/// <summary>
	/// Array element describing the waveform samples; only its OffsetRef and SizeRef names are used
	/// here, as extra keys in _configurationMapping.
	/// </summary>
	private ArrayElement _waveformElement;

	/// <summary>
	/// Maps each field name to the section and byte offset where its value sits in a packet; every
	/// private Get* reader looks its field up here.
	/// </summary>
	private Dictionary<string, ValueElement> _configurationMapping;

	/// <summary>
	/// Turns the device time of the last collection into the item's timestamp, applying the
	/// conversion offset passed to CreateItem.
	/// </summary>
	private DeviceDriver.XnpDataTimestampSetter _dataTimestampSetter;

	/// <summary>
	/// Keyed by the first device reference of each entity; GetReference accepts only keys found
	/// here.
	/// </summary>
	public Dictionary<uint, Common.Configuration.DataEntities.IDirectWaveformDataEntity> EntityReferences { get; } = new();


	public Mpc4g2DirectWaveformParser(ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice device, IEnumerable<ch.AlraBex.Lantaria.Configuration.Mpc4g2.IMpc4g2DirectWaveformDataEntity> directWaveformDataEntities, int configId)
		: base(configId)
	{
		_device = device;
		foreach (ch.AlraBex.Lantaria.Configuration.Mpc4g2.IMpc4g2DirectWaveformDataEntity directWaveformDataEntity in directWaveformDataEntities)
		{
			// Only element [0] of the reference list is used; Add throws ArgumentException if two
			// entities share that first reference.
			EntityReferences.Add(ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Mpc4g2DeviceReference.GetReferenceOnDevice(directWaveformDataEntity)[0], directWaveformDataEntity);
		}
	}

	public void Initialize(string packetDescription, DeviceDriver.XnpDataTimestampSetter dataTimestampSetter)
	{
		Initialize(packetDescription);
		_dataTimestampSetter = dataTimestampSetter;
		try
		{
			// Collection initializers call Add, so if the waveform's OffsetRef or SizeRef equals
			// one of the field names below, Add throws and the catch block handles it.
			_waveformElement = Parser.GetDataBlockArrayElement("Waveform");
			_configurationMapping = new Dictionary<string, ValueElement>
			{
				{
					_waveformElement.OffsetRef,
                    Parser.GetDataBlockValueElement(_waveformElement.OffsetRef)
				},
				{
					_waveformElement.SizeRef,
                    Parser.GetDataBlockValueElement(_waveformElement.SizeRef)
				},
				{
					"Reference",
                    Parser.GetDataBlockValueElement("Reference")
				},
				{
					"StartSpeed",
                    Parser.GetDataBlockValueElement("StartSpeed")
				},
				{
					"PointsPerRev",
                    Parser.GetDataBlockValueElement("PointsPerRev")
				},
				{
					"Flags",
                    Parser.GetDataBlockValueElement("Flags")
				},
				{
					"StartSamplingFrequency",
                    Parser.GetDataBlockValueElement("StartSamplingFrequency")
				},
				{
					"StartDc",
                    Parser.GetDataBlockValueElement("StartDc")
				},
				{
					"StartCmv",
                    Parser.GetDataBlockValueElement("StartCmv")
				},
				{
					"EndSamplingFrequency",
                    Parser.GetDataBlockValueElement("EndSamplingFrequency")
				},
				{
					"EndDc",
                    Parser.GetDataBlockValueElement("EndDc")
				},
				{
					"EndCmv",
                    Parser.GetDataBlockValueElement("EndCmv")
				},
				{
					"EndSpeed",
                    Parser.GetDataBlockValueElement("EndSpeed")
				},
				{
					"StartDeltaTime",
                    Parser.GetDataBlockValueElement("StartDeltaTime")
				},
				{
					"TimestampS",
                    Parser.GetDataBlockValueElement("TimestampS")
				},
				{
					"TimestampNs",
                    Parser.GetDataBlockValueElement("TimestampNs")
				},
				{
					"EndDeltaTime",
                    Parser.GetDataBlockValueElement("EndDeltaTime")
				},
				{
					"TachoDeltaTime",
                    Parser.GetDataBlockValueElement("TachoDeltaTime")
				},
				{
					"TachoSampleOffset",
                    Parser.GetDataBlockValueElement("TachoSampleOffset")
				}
			};
		}
		catch (Exception innerException)
		{
			// Exceptions that ExceptionHelper.IsUnwrappable accepts are rethrown unchanged; all
			// others become a FormatException that keeps the cause as its inner exception.
			if (ExceptionHelper.IsUnwrappable(innerException))
			{
				throw;
			}
			throw new FormatException("A configuration error has been encountered during the initialization of the device driver", innerException);
		}
		_initialized = true;
	}

	public DeviceDriver.XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
	{
		// Reads TimestampS and TimestampNs from a single collection without checking the config
		// id.
		CheckInitialization();
		return GetTimestamp(sectionCollection);
	}

	public Common.Configuration.Items.Data.ILantariaWaveformDataItem CreateItem(IEnumerable<XnpSectionCollection> sectionCollections, TimeSpan deviceToServerConversionOffset, List<DateTime> tachoTimestamps)
	{
		CheckInitialization();
		// The sequence is enumerated three times (First, Last, foreach), so it should give the
		// same collections each time; if it is empty, First throws InvalidOperationException.
		XnpSectionCollection xnpSectionCollection = sectionCollections.First();
		// Only the first collection's config id is checked; the later collections are not.
		CheckDataConfigId(xnpSectionCollection);
		float startSpeed = GetStartSpeed(xnpSectionCollection);
		int pointCountPerRotation = GetPointCountPerRotation(xnpSectionCollection);
		float startSamplingFrequency = GetStartSamplingFrequency(xnpSectionCollection);
		float startDc = GetStartDc(xnpSectionCollection);
		float startCmv = GetStartCmv(xnpSectionCollection);
		TimeSpan startDeltaTime = GetStartDeltaTime(xnpSectionCollection);
		ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DataFlags flags = (ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DataFlags)GetFlags(xnpSectionCollection);
		// GetReference throws if the value is not a key of EntityReferences, so the indexer lookup
		// further down cannot fail.
		uint reference = GetReference(xnpSectionCollection);
		// With a single collection, First and Last are the same object, so start and end fields
		// come from the same packet.
		XnpSectionCollection xnpSectionCollection2 = sectionCollections.Last();
		float endSpeed = GetEndSpeed(xnpSectionCollection2);
		float endSamplingFrequency = GetEndSamplingFrequency(xnpSectionCollection2);
		float endDc = GetEndDc(xnpSectionCollection2);
		float endCmv = GetEndCmv(xnpSectionCollection2);
		float tachoSampleOffset = GetTachoSampleOffset(xnpSectionCollection2);
		TimeSpan endDeltaTime = GetEndDeltaTime(xnpSectionCollection2);
		TimeSpan tachoDeltaTime = GetTachoDeltaTime(xnpSectionCollection2);
		DeviceDriver.XnpDateTime itemTimestamp = GetTimestamp(xnpSectionCollection2);
		// Each collection adds its samples in enumeration order. For example, two packets of 512
		// samples give one 1024-sample array.
		List<float> list = new List<float>();
		foreach (XnpSectionCollection item in sectionCollections)
		{
			list.AddRange(GetData(item));
		}
		Common.Configuration.DataEntities.IWaveformDataEntity waveformDataEntity = EntityReferences[reference];
		// Speed counts as valid only if the entity has a speed reference and both speeds are
		// non-negative. A NaN speed fails the >= test, so it gives false without any warning.
		bool isSpeedValid = waveformDataEntity.SpeedReference != null && startSpeed >= 0f && endSpeed >= 0f;
		// -1 is treated as a known value and not logged, while any other negative is logged. For
		// example, -1 gives no warning, and -2.5 gives one warning; both make isSpeedValid false.
		if (!startSpeed.Equals(-1f) && startSpeed < 0f)
		{
			_logger.Warning("Speed value is negative for {0}: {1} [{2}]", _device.Name, startSpeed, flags);
		}
		if (!endSpeed.Equals(-1f) && endSpeed < 0f)
		{
			_logger.Warning("Speed value is negative for {0}: {1} [{2}]", _device.Name, endSpeed, flags);
		}
		DateTime timestamp = _dataTimestampSetter.GetTimestamp(itemTimestamp.Time, deviceToServerConversionOffset);
		// The trace message is built only when debug logging is on, which avoids formatting two
		// dates on every item.
		if (_logger.DebugEnabled)
		{
			_logger.Trace("Waveform DT {0}, processed DT {1}, offset N {2}", itemTimestamp.Time.ToString("yyyy-MM-dd-hh-mm-ss.FFFFFFF"), timestamp.ToString("yyyy-MM-dd-hh-mm-ss.FFFFFFF"), deviceToServerConversionOffset.ToString("c"));
		}
		// The entity is cast to IMpc4g2WaveformDataEntity; the constructor stored it from an
		// IMpc4g2DirectWaveformDataEntity. Sampling settings come only from the start frequency
		// and the points per revolution; the end frequency is passed along as a raw value.
		return new ch.AlraBex.Lantaria.Data.Mpc4g2.Mpc4g2DirectWaveformDataItem((ch.AlraBex.Lantaria.Configuration.Mpc4g2.IMpc4g2WaveformDataEntity)waveformDataEntity, timestamp, list.ToArray(), ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2SamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), isSpeedValid, startSpeed, endSpeed, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDc, endDc, startCmv, endCmv, flags, pointCountPerRotation, tachoDeltaTime, tachoSampleOffset, tachoTimestamps);
	}

	/// <summary>
	/// Guards the public entry points so that no reader touches _configurationMapping before
	/// Initialize has filled it.
	/// </summary>
	private void CheckInitialization()
	{
		if (!_initialized)
		{
			throw new ApplicationException("The driver is not initialized yet");
		}
	}

	/// <summary>
	/// Reads two unsigned 32-bit values, seconds and nanoseconds, each from its own section at its
	/// configured offset. BitConverter uses the byte order of the host machine.
	/// </summary>
	private DeviceDriver.XnpDateTime GetTimestamp(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["TimestampS"];
		// BitConverter throws if the offset leaves fewer than 4 bytes in the section data; the
		// same holds for every reader below.
		uint time = BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
		ValueElement valueElement2 = _configurationMapping["TimestampNs"];
		uint nanoseconds = BitConverter.ToUInt32(sectionCollection[valueElement2.Section].Data, valueElement2.DataSizeOffset);
		return new DeviceDriver.XnpDateTime(time, nanoseconds);
	}

	private uint GetReference(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["Reference"];
		uint num = BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
		// A packet whose reference is not configured is rejected here, before any entity lookup.
		if (!EntityReferences.ContainsKey(num))
		{
			throw new ArgumentException("The provided data does not target any of the configured data", "String reference offset");
		}
		return num;
	}

	private TimeSpan GetTachoDeltaTime(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["TachoDeltaTime"];
		// No sign check is made here, unlike GetStartDeltaTime, so a negative value goes to
		// XnpDeltaTime as is.
		return new DeviceDriver.XnpDeltaTime(BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset)).DeltaTime;
	}

	private float GetStartSpeed(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["StartSpeed"];
		return BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private float GetEndSpeed(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["EndSpeed"];
		return BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private int GetPointCountPerRotation(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["PointsPerRev"];
		// Read as a signed 32-bit integer and passed on unchecked, so zero or negative counts
		// reach GetSamplingSettings.
		return BitConverter.ToInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private uint GetFlags(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["Flags"];
		// The raw 32-bit value is cast to Mpc4g2DataFlags in CreateItem; bits that the enum does
		// not name are kept.
		return BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private float GetStartSamplingFrequency(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["StartSamplingFrequency"];
		return BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private float GetEndSamplingFrequency(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["EndSamplingFrequency"];
		return BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private float GetStartDc(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["StartDc"];
		return BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private float GetStartCmv(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["StartCmv"];
		return BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private float GetEndCmv(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["EndCmv"];
		return BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private float GetEndDc(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["EndDc"];
		return BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	private TimeSpan GetStartDeltaTime(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["StartDeltaTime"];
		float num = BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
		// Negative start delta times become zero. For example, -0.25 gives TimeSpan.Zero, and 0.25
		// goes through XnpDeltaTime. A NaN fails the < test, so it is passed on to XnpDeltaTime.
		if (!(num < 0f))
		{
			return new DeviceDriver.XnpDeltaTime(num).DeltaTime;
		}
		return TimeSpan.Zero;
	}

	private float GetTachoSampleOffset(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["TachoSampleOffset"];
		return BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}

	/// <summary>
	/// Unlike the start delta time, a negative value is not clamped to zero here.
	/// </summary>
	private TimeSpan GetEndDeltaTime(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["EndDeltaTime"];
		return new DeviceDriver.XnpDeltaTime(BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset)).DeltaTime;
	}
}
