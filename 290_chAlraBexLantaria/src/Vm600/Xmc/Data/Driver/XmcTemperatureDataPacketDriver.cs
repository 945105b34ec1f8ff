/*
 * Turns the temperature fields of a device packet into timestamped scalar data items for the
 * entity controllers registered for each sensor. The constructor resolves a controller for each
 * active sensor and seeds a per-sensor last timestamp. Initialize must run before CreateItems: it
 * binds the packet description and, when the processing block is active, maps each field name to
 * its value element. CreateItems decodes the packet timestamp, converts it and aligns it on one
 * second, then reads one float per qualifying sensor. A sensor is emitted only when the aligned
 * timestamp is newer than the last one emitted for it.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription;

namespace ch.AlraBex.Lantaria.Vm600.Xmc.Data.Driver;

internal class XmcTemperatureDataPacketDriver : XmxPacketDescriptionValidator
{
	/// <summary>
	/// These names are the field names looked up in the packet description, and the seven sensor
	/// names also key _temperatureEntities and _lastTimestampByEntity.
	/// </summary>
	private const string TIMESTAMP_S = "TimestampS";

	private const string TIMESTAMP_NS = "TimestampNs";

	private const string FPGA_CORE_EXT = "FpgaCoreExt";

	private const string BOARD_TOP_PPC = "BoardTopPpc";

	private const string BOARD_TOP_FPGA = "BoardTopFpga";

	private const string BOARD_TOP_ETH = "BoardTopEth";

	private const string BOARD_TOP_SRAM = "BoardTopSram";

	private const string BOARD_BOTTOM_PPC = "BoardBottomPpc";

	private const string BOARD_BOTTOM_FPGA = "BoardBottomFpga";

	private XnpDataTimestampSetter _dataTimestampSetter;

	private Dictionary<string, ValueElement> _configurationMapping;

	private readonly XmxDevice _device;

	/// <summary>
	/// Holds only sensors whose controller was found at construction, so a missing key means
	/// CreateItems skips that sensor.
	/// </summary>
	private readonly Dictionary<string, IDataProviderDataEntityController> _temperatureEntities = new Dictionary<string, IDataProviderDataEntityController>();

	/// <summary>
	/// Starts at DateTime.MinValue for every sensor, so the first packet always passes the
	/// newer-than check in CreateItems.
	/// </summary>
	private readonly Dictionary<string, DateTime> _lastTimestampByEntity = new Dictionary<string, DateTime>();

	/// <summary>
	/// The one-second grid that server-side timestamps are aligned on before comparison.
	/// </summary>
	private readonly TimeSpan _dataAlignment = TimeSpan.FromSeconds(1.0);

	/// <summary>
	/// This order sets the order of items in the list returned by CreateItems.
	/// </summary>
	private static readonly string[] _packetDescriptionEntityNames = [FPGA_CORE_EXT, BOARD_TOP_PPC, BOARD_TOP_FPGA, BOARD_TOP_ETH, BOARD_TOP_SRAM, BOARD_BOTTOM_PPC, BOARD_BOTTOM_FPGA];

	private readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcTemperatureDataPacketDriver));

	public sealed override string Name => nameof(XmcTemperatureDataPacketDriver);

	/// <summary>
	/// Yields only the resolved controllers, so it is empty when the processing block is inactive.
	/// </summary>
	public IEnumerable<IDataEntityController> DataEntityControllers => _temperatureEntities.Values;

	public XmcTemperatureDataPacketDriver(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
	{
		// The 'as' cast gives null for a device that is not an XmxDevice, and that case ends up in
		// the same exception as a null processing block.
		_device = device as XmxDevice;
		if (_device?.TemperaturesProcessingBlock == null)
		{
			throw new ArgumentNullException("device", "device is not of type of XmxDevice or TemperaturesProcessingBlock is null");
		}
		// Bit 0x80 of the activation state marks a block or sensor as active. For example, 0x81 &
		// 0x80 gives 128 (active), while 0x01 & 0x80 gives 0. When the block is inactive, no
		// sensor is registered.
		if (((int)_device.TemperaturesProcessingBlock.ActivationState & 0x80) == 128)
		{
			if (((int)_device.TemperaturesProcessingBlock.FpgaCoreExternalCurrent.ActivationState & 0x80) == 128)
			{
				// A missing controller is only logged, so construction still succeeds and that
				// sensor never produces items.
				if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperaturesProcessingBlock.FpgaCoreExternalCurrent.Identifier, out var value))
				{
					_temperatureEntities.Add(FPGA_CORE_EXT, value);
				}
				else
				{
					_logger.Error(Name + " could not find the associated entity controller in the dataProviderEntityControllersProvider for data entity " + _device.TemperaturesProcessingBlock.FpgaCoreExternalCurrent.Name);
				}
			}
			if (((int)_device.TemperaturesProcessingBlock.PpcTopBoardCurrent.ActivationState & 0x80) == 128)
			{
				if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperaturesProcessingBlock.PpcTopBoardCurrent.Identifier, out var value2))
				{
					_temperatureEntities.Add(BOARD_TOP_PPC, value2);
				}
				else
				{
					_logger.Error(Name + " could not find the associated entity controller in the dataProviderEntityControllersProvider for data entity " + _device.TemperaturesProcessingBlock.PpcTopBoardCurrent.Name);
				}
			}
			if (((int)_device.TemperaturesProcessingBlock.FpgaTopBoardCurrent.ActivationState & 0x80) == 128)
			{
				if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperaturesProcessingBlock.FpgaTopBoardCurrent.Identifier, out var value3))
				{
					_temperatureEntities.Add(BOARD_TOP_FPGA, value3);
				}
				else
				{
					_logger.Error(Name + " could not find the associated entity controller in the dataProviderEntityControllersProvider for data entity " + _device.TemperaturesProcessingBlock.FpgaTopBoardCurrent.Name);
				}
			}
			if (((int)_device.TemperaturesProcessingBlock.EthPhyTopBoardCurrent.ActivationState & 0x80) == 128)
			{
				if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperaturesProcessingBlock.EthPhyTopBoardCurrent.Identifier, out var value4))
				{
					_temperatureEntities.Add(BOARD_TOP_ETH, value4);
				}
				else
				{
					_logger.Error(Name + " could not find the associated entity controller in the dataProviderEntityControllersProvider for data entity " + _device.TemperaturesProcessingBlock.EthPhyTopBoardCurrent.Name);
				}
			}
			if (((int)_device.TemperaturesProcessingBlock.SramTopBoardCurrent.ActivationState & 0x80) == 128)
			{
				if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperaturesProcessingBlock.SramTopBoardCurrent.Identifier, out var value5))
				{
					_temperatureEntities.Add(BOARD_TOP_SRAM, value5);
				}
				else
				{
					_logger.Error(Name + " could not find the associated entity controller in the dataProviderEntityControllersProvider for data entity " + _device.TemperaturesProcessingBlock.SramTopBoardCurrent.Name);
				}
			}
			if (((int)_device.TemperaturesProcessingBlock.PpcBottomBoardCurrent.ActivationState & 0x80) == 128)
			{
				if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperaturesProcessingBlock.PpcBottomBoardCurrent.Identifier, out var value6))
				{
					_temperatureEntities.Add(BOARD_BOTTOM_PPC, value6);
				}
				else
				{
					_logger.Error(Name + " could not find the associated entity controller in the dataProviderEntityControllersProvider for data entity " + _device.TemperaturesProcessingBlock.PpcBottomBoardCurrent.Name);
				}
			}
			if (((int)_device.TemperaturesProcessingBlock.FpgaBottomBoardCurrent.ActivationState & 0x80) == 128)
			{
				if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperaturesProcessingBlock.FpgaBottomBoardCurrent.Identifier, out var value7))
				{
					_temperatureEntities.Add(BOARD_BOTTOM_FPGA, value7);
				}
				else
				{
					_logger.Error(Name + " could not find the associated entity controller in the dataProviderEntityControllersProvider for data entity " + _device.TemperaturesProcessingBlock.FpgaBottomBoardCurrent.Name);
				}
			}
		}
		// Seeded for all seven names, resolved or not, so the indexer lookup in CreateItems never
		// misses.
		string[] packetDescriptionEntityNames = _packetDescriptionEntityNames;
		foreach (string key in packetDescriptionEntityNames)
		{
			_lastTimestampByEntity.Add(key, DateTime.MinValue);
		}
	}

	public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
	{
		// The base initialization runs first because the Parser lookups below read the described
		// layout.
		base.Initialize(packetDescription);
		_dataTimestampSetter = dataTimestampSetter;
		try
		{
			// Uses the same 0x80 activation test as the constructor, so the mapping is built only
			// for an active block.
			if (((int)_device.TemperaturesProcessingBlock.ActivationState & 0x80) == 128)
			{
				_configurationMapping = new Dictionary<string, ValueElement>
				{
					{
						TIMESTAMP_S,
                        Parser.GetDataBlockValueElement(TIMESTAMP_S)
					},
					{
						TIMESTAMP_NS,
                        Parser.GetDataBlockValueElement(TIMESTAMP_NS)
					},
					{
						FPGA_CORE_EXT,
                        Parser.GetDataBlockValueElement(FPGA_CORE_EXT)
					},
					{
						BOARD_TOP_PPC,
                        Parser.GetDataBlockValueElement(BOARD_TOP_PPC)
					},
					{
						BOARD_TOP_FPGA,
                        Parser.GetDataBlockValueElement(BOARD_TOP_FPGA)
					},
					{
						BOARD_TOP_ETH,
                        Parser.GetDataBlockValueElement(BOARD_TOP_ETH)
					},
					{
						BOARD_TOP_SRAM,
                        Parser.GetDataBlockValueElement(BOARD_TOP_SRAM)
					},
					{
						BOARD_BOTTOM_PPC,
                        Parser.GetDataBlockValueElement(BOARD_BOTTOM_PPC)
					},
					{
						BOARD_BOTTOM_FPGA,
                        Parser.GetDataBlockValueElement(BOARD_BOTTOM_FPGA)
					}
				};
			}
		}
		catch (Exception ex)
		{
			// Exceptions the helper classes as unwrappable are rethrown unchanged. Any other
			// failure, such as a field missing from the description, becomes a FormatException
			// that names this driver.
			if (ExceptionHelper.IsUnwrappable(ex))
			{
				throw;
			}
			throw new FormatException($"Failed to initialize {Name}", ex);
		}
	}

	/// <summary>
	/// When allData is true, each resolved sensor qualifies regardless of IsUsed, but the
	/// newer-than check still applies. deviceTimestamp is set even when no item is produced.
	/// </summary>
	public IEnumerable<XmxDataItem> CreateItems(bool allData, XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset, out DateTime deviceTimestamp)
	{
		List<XmxDataItem> list = new List<XmxDataItem>();
		ValueElement valueElement = _configurationMapping[TIMESTAMP_S];
		// The seconds and nanoseconds parts are each read as four bytes at the element's offset
		// within its section's data.
		uint num = BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
		ValueElement valueElement2 = _configurationMapping[TIMESTAMP_NS];
		uint num2 = BitConverter.ToUInt32(sectionCollection[valueElement2.Section].Data, valueElement2.DataSizeOffset);
		deviceTimestamp = DateTimeExtensions.Create(num, num2);
		// The raw device time is turned into the item timestamp by the injected setter, using the
		// device-to-server offset.
		DateTime timestamp = _dataTimestampSetter.GetTimestamp(deviceTimestamp, deviceToServerConversionOffset);
		// Rounding is applied only when the value is not already on the one-second grid, so
		// already aligned values pass through unchanged.
		if (!timestamp.IsAlignedOn(_dataAlignment))
		{
			timestamp = timestamp.Round(_dataAlignment);
		}
		string[] packetDescriptionEntityNames = _packetDescriptionEntityNames;
		foreach (string identifier in packetDescriptionEntityNames)
		{
			// Three conditions must all hold: the sensor is resolved, it is wanted (allData or
			// IsUsed), and the timestamp is newer. For example, if the last item was emitted at
			// 10:00:05 and this packet also aligns to 10:00:05, the sensor is skipped.
			if (_temperatureEntities.ContainsKey(identifier) && (allData || IsItemUsed(identifier)) && timestamp > _lastTimestampByEntity[identifier])
			{
				list.Add(CreateItem(sectionCollection, timestamp, identifier));
				// The timestamp is recorded only after an item is added, so sensors that were
				// skipped keep their older value.
				_lastTimestampByEntity[identifier] = timestamp;
			}
		}
		return list;
	}

	private bool IsItemUsed(string identifier)
	{
		// Reads the controller's IsUsed flag. It is reached only for resolved sensors, because
		// CreateItems checks ContainsKey first.
		return _temperatureEntities[identifier].IsUsed;
	}

	private XmxScalarDataItem CreateItem(XnpSectionCollection sectionCollection, DateTime timestamp, string identifier)
	{
		ValueElement valueElement = _configurationMapping[identifier];
		// Each temperature is read as a four-byte float at the element's offset, in the same way
		// as the timestamp fields.
		float value = BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
		_logger.Trace($"{Name} - Creating Temperature data item for {timestamp}");
		// The controller's entity is cast to the scalar entity type, and the item carries no flags
		// and a null final argument.
		XmxScalarDataItem xmxScalarDataItem = new XmxScalarDataItem((IXmxScalarDataEntity)_temperatureEntities[identifier].Entity, timestamp, value, XmxDataFlags.None, null);
		// Temperature items have no severity evaluation, so each one is marked NotApplicable.
		xmxScalarDataItem.SeverityLevel = SeverityLevel.NotApplicable;
		return xmxScalarDataItem;
	}
}
