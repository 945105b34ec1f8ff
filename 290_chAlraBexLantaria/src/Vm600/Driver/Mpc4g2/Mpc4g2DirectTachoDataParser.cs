/*
 * Extracts tacho timestamps from MPC4G2 XNP packets. The constructor maps each active direct
 * waveform entity's processing block id to the id of its speed-reference processing block, and
 * TryGetTachoChannelId reads this map. Initialize must run before GetTachoTimestamps: it stores
 * the timestamp setter and resolves the packet elements by name. GetTachoTimestamps then reads the
 * PTP offset from the packet, gets raw timestamps through GetTimestamps, and converts each one
 * with the setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

internal partial class Mpc4g2DirectTachoDataParser : Mpc4g2ConfigIdValidator, IXnpDirectTachoDataParser, IXnpParser
{
	private const string REFERENCE = "Reference";

	private const string TIMESTAMP_S = "TimestampS";

	private const string TIMESTAMP_NS = "TimestampNs";

	private const string PTP_TS_OFFSET = "PtpTsOffset";

	private const string FLAGS = "Flags";

	private const string TACHO_TS = "TachoTs";

	/// <summary>
	/// Set only at the end of Initialize, after every lookup has succeeded.
	/// </summary>
	private bool _initialized;

	private ArrayElement _tachoTsElement;

	/// <summary>
	/// Holds the tacho array's offset and size reference entries plus five named values, each found
	/// in the packet description.
	/// </summary>
	private Dictionary<string, ValueElement> _configurationMapping;

	private XnpDataTimestampSetter _dataTimestampSetter;

	private readonly Dictionary<byte, byte> _tachoChannelIdByWaveformChannelId = new Dictionary<byte, byte>();

	private readonly Logger _logger = LoggerProvider.GetLogger("MPC4G2_EXTRACT_DATA_PARSER");

	public Mpc4g2DirectTachoDataParser(IDevice device, int configId)
		: base(configId)
	{
		foreach (IDirectWaveformDataEntity item in from e in device.GetEntities<IDirectWaveformDataEntity>().Values
			where e.IsActive
			select e)
		{
			// An entity is skipped if it has no speed reference or if the reference's block is not
			// an Mpc4g2SpeedProcessingBlock.
			if (!(item.SpeedReference?.ProcessingBlock is Mpc4g2SpeedProcessingBlock processingBlock))
			{
				continue;
			}
			// This cast throws if the entity's own block is not an Mpc4g2ProcessingBlock.
			byte key = Mpc4g2DeviceReference.GetProcessingBlockId((Mpc4g2ProcessingBlock)item.ProcessingBlock);
			byte processingBlockId = Mpc4g2DeviceReference.GetProcessingBlockId(processingBlock);
			// Add throws on a duplicate key, so two active waveform entities with the same block
			// id make construction fail.
			_tachoChannelIdByWaveformChannelId.Add(key, processingBlockId);
		}
	}

	public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
	{
		// Runs before the lookups below, which go through base.Parser.
		base.Initialize(packetDescription);
		_dataTimestampSetter = dataTimestampSetter;
		try
		{
			_tachoTsElement = base.Parser.GetDataBlockArrayElement("TachoTs");
			// The collection initializer calls Add. If OffsetRef or SizeRef matches one of the
			// fixed names, Add throws, and that error is handled by the catch below.
			_configurationMapping = new Dictionary<string, ValueElement>
			{
				{
					_tachoTsElement.OffsetRef,
					base.Parser.GetDataBlockValueElement(_tachoTsElement.OffsetRef)
				},
				{
					_tachoTsElement.SizeRef,
					base.Parser.GetDataBlockValueElement(_tachoTsElement.SizeRef)
				},
				{
					"PtpTsOffset",
					base.Parser.GetDataBlockValueElement("PtpTsOffset")
				},
				{
					"Flags",
					base.Parser.GetDataBlockValueElement("Flags")
				},
				{
					"TimestampS",
					base.Parser.GetDataBlockValueElement("TimestampS")
				},
				{
					"Reference",
					base.Parser.GetDataBlockValueElement("Reference")
				},
				{
					"TimestampNs",
					base.Parser.GetDataBlockValueElement("TimestampNs")
				}
			};
		}
		catch (Exception ex)
		{
			// Exceptions that IsUnwrappable accepts are rethrown unchanged. Any other exception
			// becomes a FormatException with the original as its inner exception.
			if (ExceptionHelper.IsUnwrappable(ex))
			{
				throw;
			}
			throw new FormatException("MPC4G2 Extract data packet description file does not contain expected information", ex);
		}
		// If any lookup fails, this line is not reached, and every later GetTachoTimestamps call
		// throws.
		_initialized = true;
	}

	/// <summary>
	/// Returns false for a waveform channel that was inactive or had no MPC4G2 speed reference when
	/// the parser was built.
	/// </summary>
	public bool TryGetTachoChannelId(byte waveformChannelId, out byte tachoChannelId)
	{
		return _tachoChannelIdByWaveformChannelId.TryGetValue(waveformChannelId, out tachoChannelId);
	}

	public List<DateTime> GetTachoTimestamps(XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset)
	{
		CheckInitialization();
		CheckDataConfigId(sectionCollection);
		// The PTP offset is read again from each collection, and every raw timestamp is converted
		// with the same device-to-server offset.
		List<DateTime> list = (from t in GetTimestamps(sectionCollection, GetPtpTsOffset(sectionCollection))
			select _dataTimestampSetter.GetTimestamp(t, deviceToServerConversionOffset)).ToList();
		// The joined list is built only when debug logging is on, with each timestamp formatted to
		// milliseconds.
		if (_logger.DebugEnabled)
		{
			_logger.Trace("Tacho timestamps are : {0}", new object[1] { string.Join(", ", from t in list
				select t.ToString("yyyy-MM-dd HH:mm:ss.fff")) });
		}
		return list;
	}

	private void CheckInitialization()
	{
		if (!_initialized)
		{
			throw new ApplicationException("Type must be initialized before any operation.");
		}
	}

	private ulong GetPtpTsOffset(XnpSectionCollection sectionCollection)
	{
		ValueElement valueElement = _configurationMapping["PtpTsOffset"];
		// Reads eight bytes in machine byte order, starting at DataSizeOffset in the section's
		// data. BitConverter throws if fewer than eight bytes remain.
		return BitConverter.ToUInt64(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
	}
}
