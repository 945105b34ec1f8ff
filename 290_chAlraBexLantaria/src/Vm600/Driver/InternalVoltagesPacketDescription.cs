/*
 * Decodes the device's internal supply-voltage readings from received packets into timestamped
 * scalar data items. The constructor registers an entity controller for each active voltage
 * channel it can resolve, keyed by channel name. Initialize then maps those names and the two
 * timestamp fields to value elements of the packet description. CreateItems reads the packet
 * timestamp, snaps it to a one-second grid, and emits one reading per registered channel whose
 * aligned time is newer than the last one it emitted. Initialize must run before CreateItems,
 * because the field mapping and the timestamp setter are set only there.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

#pragma warning disable IDE1006, CA1822

namespace ch.AlraBex.Lantaria.Vm600.Driver
{
	/// <summary>
	/// Turns the device's voltages processing block into packet readings, tracking per channel
	/// which second was last emitted.
	/// </summary>
	internal class InternalVoltagesPacketDescription : XmxPacketDescriptionValidator
	{
		#region Constants

		/// <summary>
		/// The order matters: the constructor registers channels by index into this array, and
		/// CreateItems walks it in this order. The strings equal the channel constants below, so
		/// the same key works in _voltageEntities, _lastTimestampByEntity and
		/// _configurationMapping.
		/// </summary>
		private static readonly string[] _packetDescriptionEntityNames =
		{
			"+5VD_BP",
			"+5VD",
			"+3.3VD",
			"+2.5VD",
			"+1.8VD",
			"+1.2VD",
			"VDD_PPC",
			"VDD_DDR2",
			"VDD_ARM",
			"VDD_FPGA",
		};

		/// <summary>
		/// These names are passed unchanged to the parser and also serve as their own keys in
		/// _configurationMapping.
		/// </summary>
		private const string TIMESTAMP_S = "TimestampS";
		private const string TIMESTAMP_NS = "TimestampNs";
		private const string POSITIV_5_VD_BP = "+5VD_BP";
		private const string POSITIV_5_VD = "+5VD";
		private const string POSITIV_3_3_VD = "+3.3VD";
		private const string POSITIV_2_5_VD = "+2.5VD";
		private const string POSITIV_1_8_VD = "+1.8VD";
		private const string POSITIV_1_2_VD = "+1.2VD";
		private const string VDD_PPC = "VDD_PPC";
		private const string VDD_DDR2 = "VDD_DDR2";
		private const string VDD_ARM = "VDD_ARM";
		private const string VDD_FPGA = "VDD_FPGA";

		#endregion

		#region Fields

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(InternalVoltagesPacketDescription));

		/// <summary>
		/// Null until Initialize runs; CreateItems uses it to turn device time into server time.
		/// </summary>
		XnpDataTimestampSetter _dataTimestampSetter;
		/// <summary>
		/// Null until Initialize runs, and it stays null if the voltages block is inactive.
		/// CreateItems indexes it without a check, so it may only be called after Initialize has
		/// filled it.
		/// </summary>
		Dictionary<string, ValueElement> _configurationMapping;
		readonly XmxDevice _device;

		/// <summary>
		/// Holds the last aligned timestamp emitted per channel. Every name starts at
		/// DateTime.MinValue, so the first reading of each channel always passes the strictly-later
		/// test.
		/// </summary>
		readonly Dictionary<string, DateTime> _lastTimestampByEntity = new Dictionary<string, DateTime>();
		/// <summary>
		/// The grid that every emitted timestamp is snapped to.
		/// </summary>
		readonly TimeSpan _dataAlignment = TimeSpan.FromSeconds(1d);

		#endregion

		#region Construction

		/// <summary>
		/// InternalVoltagesPacketDescription constructor.
		/// </summary>
		/// <param name="device">The device using this packed description.</param>
		/// <param name="dataProviderEntityControllersProvider">Provider of the entity controllers for the voltage entities.</param>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="device"/> is not an <see cref="XmxDevice"/>
		/// or has no voltages processing block.</exception>
		public InternalVoltagesPacketDescription(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		{
			// The 'as' cast yields null for any device that is not an XmxDevice. A null device and
			// a wrong-typed one therefore both reach the same ArgumentNullException below.
			_device = device as XmxDevice;

			if (_device?.VoltagesProcessingBlock == null)
			{
				throw new ArgumentNullException(nameof(device),
					@"The voltage block in used device cannot be null and is mandatory for these system variables.");
			}

			// If the block is inactive, no channel is registered and CreateItems emits nothing.
			// The ten checks below follow one pattern: an active channel whose controller is found
			// is added under the name at its index. A channel whose controller is missing is
			// logged and left out, and construction continues.
			if (_device.VoltagesProcessingBlock.ActivationState.HasFlag(ActivationState.Active))
			{
				if (_device.VoltagesProcessingBlock.CurrentValue50VDBP.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValue50VDBP.Identifier,
							out IDataProviderDataEntityController temp))
					{
						// Index 0 of the name array is "+5VD_BP"; each index is used once, so Add
						// never meets a duplicate key here.
						_voltageEntities.Add(_packetDescriptionEntityNames[0], temp);
					}
					else
					{
						// A missing controller is not fatal; the channel is simply never emitted.
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValue50VDBP.Name);
					}
				}

				if (_device.VoltagesProcessingBlock.CurrentValue50VD.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValue50VD.Identifier,
							out IDataProviderDataEntityController temp))
					{
						_voltageEntities.Add(_packetDescriptionEntityNames[1], temp);
					}
					else
					{
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValue50VD.Name);
					}
				}

				if (_device.VoltagesProcessingBlock.CurrentValue33VD.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValue33VD.Identifier,
							out IDataProviderDataEntityController temp))
					{
						_voltageEntities.Add(_packetDescriptionEntityNames[2], temp);
					}
					else
					{
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValue33VD.Name);
					}
				}

				if (_device.VoltagesProcessingBlock.CurrentValue25VD.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValue25VD.Identifier,
							out IDataProviderDataEntityController temp))
					{
						_voltageEntities.Add(_packetDescriptionEntityNames[3], temp);
					}
					else
					{
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValue25VD.Name);
					}
				}

				if (_device.VoltagesProcessingBlock.CurrentValue18VD.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValue18VD.Identifier,
							out IDataProviderDataEntityController temp))
					{
						_voltageEntities.Add(_packetDescriptionEntityNames[4], temp);
					}
					else
					{
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValue18VD.Name);
					}
				}

				if (_device.VoltagesProcessingBlock.CurrentValue12VD.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValue12VD.Identifier,
							out IDataProviderDataEntityController temp))
					{
						_voltageEntities.Add(_packetDescriptionEntityNames[5], temp);
					}
					else
					{
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValue12VD.Name);
					}
				}

				if (_device.VoltagesProcessingBlock.CurrentValueVDDPPC.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValueVDDPPC.Identifier,
							out IDataProviderDataEntityController temp))
					{
						_voltageEntities.Add(_packetDescriptionEntityNames[6], temp);
					}
					else
					{
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValueVDDPPC.Name);
					}
				}

				if (_device.VoltagesProcessingBlock.CurrentValueVDDDDR2.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValueVDDDDR2.Identifier,
							out IDataProviderDataEntityController temp))
					{
						_voltageEntities.Add(_packetDescriptionEntityNames[7], temp);
					}
					else
					{
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValueVDDDDR2.Name);
					}
				}

				if (_device.VoltagesProcessingBlock.CurrentValueVDDARM.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValueVDDARM.Identifier,
							out IDataProviderDataEntityController temp))
					{
						_voltageEntities.Add(_packetDescriptionEntityNames[8], temp);
					}
					else
					{
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValueVDDARM.Name);
					}
				}

				if (_device.VoltagesProcessingBlock.CurrentValueVDDFPGA.ActivationState.HasFlag(ActivationState.Active))
				{
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltagesProcessingBlock.CurrentValueVDDFPGA.Identifier,
							out IDataProviderDataEntityController temp))
					{
						_voltageEntities.Add(_packetDescriptionEntityNames[9], temp);
					}
					else
					{
						_logger.Error($@"{Name}."
										+ @" Could not find configuration for entity "
										+ _device.VoltagesProcessingBlock.CurrentValueVDDFPGA.Name);
					}
				}
			}

			// Seeds all ten names, registered or not. The timestamp lookup in CreateItems
			// therefore cannot miss for a registered channel.
			foreach (string entityName in _packetDescriptionEntityNames)
			{
				_lastTimestampByEntity.Add(entityName, DateTime.MinValue);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the name of the packed description.
		/// </summary>
		public override sealed string Name => "Internal voltages";

		/// <summary>
		/// Filled only in the constructor, with the channel names as keys. It decides both which
		/// channels CreateItems may emit and whether each is used.
		/// </summary>
		readonly Dictionary<string, IDataProviderDataEntityController> _voltageEntities
			= new Dictionary<string, IDataProviderDataEntityController>();

		/// <summary>
		/// Yields only the controllers of channels that were registered.
		/// </summary>
		public IEnumerable<IDataEntityController> DataEntityControllers => _voltageEntities.Values;

		#endregion

		#region Methods

		/// <summary>
		/// Stores the timestamp setter and builds the name-to-field mapping. Any failure while
		/// resolving fields is reported as a FormatException unless it is unwrappable.
		/// </summary>
		public void Initialize(string packetDescription,
			XnpDataTimestampSetter dataTimestampSetter)
		{
			// The base initialization with the packet description runs first; the lookups below
			// then resolve each field through Parser.
			base.Initialize(packetDescription);

			_dataTimestampSetter = dataTimestampSetter;

			try
			{
				if (_device.VoltagesProcessingBlock.ActivationState.HasFlag(ActivationState.Active))
				{
					// The packet field names differ from the channel names, so this table
					// translates them. For example, "+3.3VD" reads the field
					// "VP__VOLT_+33VD_DIGITAL". The timestamp fields map to fields of the same
					// name.
					_configurationMapping = new Dictionary<string, ValueElement>
					{
						{ POSITIV_5_VD_BP, Parser.GetDataBlockValueElement("VP__VOLT_+50VDBP_5V_BACKPLANE") },
						{ POSITIV_5_VD, Parser.GetDataBlockValueElement("VP__VOLT_+50VD_5V") },
						{ POSITIV_3_3_VD, Parser.GetDataBlockValueElement("VP__VOLT_+33VD_DIGITAL") },
						{ POSITIV_2_5_VD, Parser.GetDataBlockValueElement("VP__VOLT_+25VD_DIGITAL") },
						{ POSITIV_1_8_VD, Parser.GetDataBlockValueElement("VP__VOLT_+18VD_DIGITAL") },
						{ POSITIV_1_2_VD, Parser.GetDataBlockValueElement("VP__VOLT_+12VD_DIGITAL") },
						{ VDD_PPC, Parser.GetDataBlockValueElement("VP__VOLT_VDD_PPC_NUCLEUS") },
						{ VDD_DDR2, Parser.GetDataBlockValueElement("VP__VOLT_VDD_DDR2_RAM") },
						{ VDD_ARM, Parser.GetDataBlockValueElement("VP__VOLT_VDD_ARM_PROCESSOR") },
						{ VDD_FPGA, Parser.GetDataBlockValueElement("VP__VOLT_VDD_FPGA_CORE") },
						{ TIMESTAMP_S, Parser.GetDataBlockValueElement(TIMESTAMP_S) },
						{ TIMESTAMP_NS, Parser.GetDataBlockValueElement(TIMESTAMP_NS) }
					};
				}
			}
			catch (Exception ex)
			{
				// Exceptions for which IsUnwrappable is true are rethrown unchanged with their
				// stack. All others are wrapped as a FormatException with the original as inner
				// exception.
				if (ex.IsUnwrappable())
				{
					throw;
				}
				throw new FormatException("Bad configuration.", ex);
			}
		}

		/// <summary>
		/// Returns the readings for one packet. The out parameter receives the raw device time,
		/// before conversion to server time and before alignment. When allData is true, the
		/// per-channel used flag is ignored.
		/// </summary>
		public IEnumerable<XmxDataItem> CreateItems(bool allData, XnpSectionCollection sectionCollection,
			TimeSpan deviceToServerConversionOffset, out DateTime deviceTimestamp)
		{
			var dataItems = new List<XmxDataItem>();

			ValueElement timestampSValueElement = _configurationMapping[TIMESTAMP_S];
			// Reads four bytes at the element's offset within its section as an unsigned seconds
			// count; BitConverter uses the machine's byte order.
			uint timestampS = BitConverter.ToUInt32(sectionCollection[timestampSValueElement.Section].Data,
				timestampSValueElement.DataSizeOffset);

			ValueElement timestampNsValueElement = _configurationMapping[TIMESTAMP_NS];
			uint timestampNs = BitConverter.ToUInt32(sectionCollection[timestampNsValueElement.Section].Data,
				timestampNsValueElement.DataSizeOffset);

			// Combines the seconds and nanoseconds fields into a single device time.
			deviceTimestamp = DateTimeExtensions.Create(timestampS, timestampNs);
			// The setter converts device time to server time using the supplied offset; alignment
			// is applied to that converted value.
			DateTime timestamp = _dataTimestampSetter.GetTimestamp(deviceTimestamp, deviceToServerConversionOffset);

			// Driver data must be aligned since data writer works with 1-sec batchewise inserts
			if (!timestamp.IsAlignedOn(_dataAlignment))
			{
				// A value already on a whole second is left as is; any other value is snapped onto
				// the one-second grid by Round.
				timestamp = timestamp.Round(_dataAlignment);
			}

			foreach (string entityName in _packetDescriptionEntityNames)
			{
				// When allData is true, the per-entity used flag is bypassed; entities that were never registered in the constructor are skipped.
				if (_voltageEntities.ContainsKey(entityName) && (allData || IsItemUsed(entityName)))
				{
					// An item is emitted only when the aligned timestamp is strictly later than
					// the last one sent for this entity. Two packets that round to the same second
					// therefore yield one reading, and a packet that rounds earlier is dropped.
					if (timestamp > _lastTimestampByEntity[entityName])
					{
						// Reads this channel's value from the same packet and stamps it with the
						// aligned time.
						dataItems.Add(CreateItem(sectionCollection, timestamp, entityName));

						// Records the emitted time so a later packet that lands on the same second
						// is skipped for this channel.
						_lastTimestampByEntity[entityName] = timestamp;
					}
				}
			}

			// The list may be empty, for example when no channel is registered or every timestamp
			// repeats.
			return dataItems;
		}

		#endregion Methods

		#region Non-Public Methods

		/// <summary>
		/// Gets whether the passed item is used in conjunction with its driver or not.
		/// </summary>
		/// <param name="identifier">Packet description identifier</param>
		/// <returns>Whether item is used or not.</returns>
		private bool IsItemUsed(string identifier)
		{
			// Callers check ContainsKey first; for a name never registered, the dictionary indexer
			// would throw KeyNotFoundException.
			return _voltageEntities[identifier].IsUsed;
		}

		/// <summary>
		/// Builds one scalar item from the channel's field in the packet, using the aligned
		/// timestamp supplied by CreateItems.
		/// </summary>
		private XmxScalarDataItem CreateItem(XnpSectionCollection sectionCollection, DateTime timestamp, string identifier)
		{
			ValueElement voltageValueElement = _configurationMapping[identifier];

			// Interprets four bytes at the element's offset as a single-precision float, in the
			// machine's byte order.
			var voltage = BitConverter.ToSingle(sectionCollection[voltageValueElement.Section].Data,
				voltageValueElement.DataSizeOffset);

			// The doubled braces produce a literal {0} placeholder in the message, which the
			// logger fills with the timestamp argument.
			_logger.Trace($@"{Name}.CreateItem() @ <{{0}}>", timestamp);

			// The controller's entity is cast to IXmxScalarDataEntity. The item carries no data
			// flags and a severity of NotApplicable.
			var dataItem = new XmxScalarDataItem((IXmxScalarDataEntity)_voltageEntities[identifier].Entity, timestamp,
				voltage, XmxDataFlags.None, null)
			{
				SeverityLevel = SeverityLevel.NotApplicable
			};

			return dataItem;
		}

		#endregion Non-Public Methods
	}
}
