/*
 * Produces server-side tacho timestamps for one device. The constructor links each active
 * direct-waveform entity whose speed reference is an Xtran tacho processing block to that block's
 * id, and TryGetTachoChannelId queries this link. Initialize caches the packet fields by name,
 * including the PTP timestamp offset. GetTachoTimestamps reads that offset, applies it when
 * extracting the tacho timestamps, then converts each one to server time. Initialize must run
 * first, otherwise ApplicationException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using IConsolidedLogger = ch.AlraBex.Lantaria.Logger;
using IDevice = ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice;
using IDirectWaveformDataEntity = ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDirectWaveformDataEntity;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal partial class DirectTachoDataParser : DataParser, IXnpDirectTachoDataParser
{
	#region Constants
	private const string REFERENCE = "Reference";
	private const string TIMESTAMP_S = "TimestampS";
	private const string TIMESTAMP_NS = "TimestampNs";
	private const string PTP_TS_OFFSET = "PtpTsOffset";
	private const string FLAGS = "Flags";
	private const string TACHO_TS = "TachoTs";
	#endregion

	#region Fields

	private readonly IConsolidedLogger _logger = LoggerProvider.GetLogger(typeof(DirectTachoDataParser));
	private bool _initialized;

	private readonly IDevice _device;
	/// <summary>
	/// Maps a waveform processing block id to its tacho block id. A duplicate waveform id makes Add
	/// throw in the constructor.
	/// </summary>
	private readonly Dictionary<byte, byte> _tachoChannelIdByWaveformChannelId = new();

	private ArrayElement _tachoTsElement;
	private Dictionary<string, ValueElement> _configurationMapping;
	private XnpDataTimestampSetter _dataTimestampSetter;
	#endregion

	#region Constructors

	public DirectTachoDataParser(IDevice device, int configId) : base(configId)
	{
		_device = device;
		foreach (var waveformDataEntity in device.GetEntities<IDirectWaveformDataEntity>().Values.Where(e => e.IsActive))
		{
			// Entities with no speed reference, or whose reference is not a tacho block, are
			// skipped.
			if (waveformDataEntity.SpeedReference?.ProcessingBlock is not DmsXtranTachoProcessingBlock tachoChannel) continue;
			// The cast throws InvalidCastException if the entity's own processing block is not a
			// DmsXtranProcessingBlock.
			_tachoChannelIdByWaveformChannelId.Add(XtranDeviceReference.GetProcessingBlockId((DmsXtranProcessingBlock)waveformDataEntity.ProcessingBlock), XtranDeviceReference.GetProcessingBlockId(tachoChannel));
		}
	}

	#endregion

	#region Methods

	public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
	{
		Initialize(packetDescription);
		_dataTimestampSetter = dataTimestampSetter;
		try
		{
			_tachoTsElement = Parser.GetDataBlockArrayElement(TACHO_TS);
			// Also maps the tacho array's OffsetRef and SizeRef names, which must not clash with
			// the fixed keys.
			_configurationMapping = new()
			{
				{ _tachoTsElement.OffsetRef, Parser.GetDataBlockValueElement(_tachoTsElement.OffsetRef) },
				{ _tachoTsElement.SizeRef, Parser.GetDataBlockValueElement(_tachoTsElement.SizeRef) },
				{ PTP_TS_OFFSET, Parser.GetDataBlockValueElement(PTP_TS_OFFSET) },
				{ REFERENCE, Parser.GetDataBlockValueElement(REFERENCE) },
				{ TIMESTAMP_S, Parser.GetDataBlockValueElement(TIMESTAMP_S) },
				{ TIMESTAMP_NS, Parser.GetDataBlockValueElement(TIMESTAMP_NS) },
				{ FLAGS, Parser.GetDataBlockValueElement(FLAGS) },
			};
		}
		catch (Exception ex)
		{
			if (ExceptionHelper.IsUnwrappable(ex))
			{
				throw;
			}
			throw new FormatException("Could not create configuration mapping", ex);
		}

		_initialized = true;
	}

	/// <inheritdoc />
	public bool TryGetTachoChannelId(byte waveformChannelId, out byte tachoChannelId) => _tachoChannelIdByWaveformChannelId.TryGetValue(waveformChannelId, out tachoChannelId);

	public List<DateTime> GetTachoTimestamps(XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset)
	{
		CheckInitialization();
		// The config id is checked before any field is read.
		CheckDataConfigId(sectionCollection);
		var ptpTsOffset = GetPtpTsOffset(sectionCollection);
		if (_logger.DebugEnabled)
		{
			// In debug mode the timestamps are read a second time with offset 0, only to log the
			// uncorrected values.
			var tachoTimestamps = GetTimestamps(sectionCollection, 0);
			_logger.Trace(
				"Device {0} uncorrected device timestamps: {1}", _device.Name, string.Join(", ", tachoTimestamps.Select(t => t.ToString("O")))
			);
			_logger.Trace($"Device {_device.Name} ptpTsOffset: {ptpTsOffset}, deviceToServerConversionOffset: {deviceToServerConversionOffset.ToString("c")}");
		}

		// Each timestamp, corrected by the PTP offset, is converted with the same device-to-server
		// offset and kept in packet order.
		var computedTachoTimestamps = GetTimestamps(sectionCollection, ptpTsOffset)
			.Select(t => _dataTimestampSetter.GetTimestamp(t, deviceToServerConversionOffset))
			.ToList();
		if (_logger.DebugEnabled)
		{
			_logger.Trace(
				"Device {0} tracking timestamps: {1}", _device.Name, string.Join(", ", computedTachoTimestamps.Select(t => t.ToString("O")))
			);
		}

		return computedTachoTimestamps;
	}

	private void CheckInitialization()
	{
		if (!_initialized)
			throw new ApplicationException("DirectTachoDataParser object has not been initialized.");
	}

	private ulong GetPtpTsOffset(XnpSectionCollection sectionCollection)
	{
		var offset = _configurationMapping[PTP_TS_OFFSET];
		// Read as an unsigned 64-bit value, so Data needs 8 bytes from the offset.
		return BitConverter.ToUInt64(sectionCollection[offset.Section].Data, offset.DataSizeOffset);
	}

	#endregion
}
