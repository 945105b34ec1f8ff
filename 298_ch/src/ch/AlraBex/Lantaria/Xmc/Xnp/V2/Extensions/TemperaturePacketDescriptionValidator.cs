/*
 * Turns temperature packets from an XMC card into scalar data items, one per temperature channel.
 * The constructor registers an entity controller for each channel that is active on the card and
 * known to the provider. It also seeds a last-emitted timestamp for all seven channels. Initialize
 * must run before CreateItems: it parses the packet description, keeps the timestamp setter and
 * maps every field name to its place in the packet. CreateItems then reads the packet's seconds
 * and nanoseconds, derives a data timestamp on a one-second grid, and emits an item for each
 * registered channel whose timestamp moved forward.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.DataProviders;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2.Extensions
{
    internal class TemperaturePacketDescriptionValidator: PacketDescriptionValidator
    {
        #region Constants



		/// <summary>
		/// The timestamp keys are field names in the packet description; CreateItems reads them as
		/// 32-bit unsigned values and never emits them as items.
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

        /// <summary>
        /// The seven channel keys, without the timestamp keys; CreateItems walks this array, so its
        /// order is the order of the returned items.
        /// </summary>
        private static readonly string[] _packetDescriptionEntityNames = {  FPGA_CORE_EXT,
			BOARD_TOP_PPC, BOARD_TOP_FPGA, BOARD_TOP_ETH, BOARD_TOP_SRAM, BOARD_BOTTOM_PPC, BOARD_BOTTOM_FPGA };

        #endregion



        #region Fields

        /// <summary>
        /// Assigned in Initialize and used by CreateItems to turn the device timestamp into the
        /// data timestamp.
        /// </summary>
        private XnpDataTimestampSetter _dataTimestampSetter;

		/// <summary>
		/// Maps each key to the section and byte offset of its value in a packet; Initialize fills
		/// it only when the processing block is active.
		/// </summary>
		private Dictionary<string, ValueElement> _configurationMapping;

		private readonly XmcCard _device;

		/// <summary>
		/// Holds only channels that were active at construction and that the provider could
		/// resolve.
		/// </summary>
		private readonly Dictionary<string, IDataProviderDataEntityController> _temperatureEntities = [];

		/// <summary>
		/// Last timestamp emitted per channel; DateTime.MinValue lets the first packet for a
		/// channel through.
		/// </summary>
		private readonly Dictionary<string, DateTime> _lastTimestampByEntity = [];

		/// <summary>
		/// Grid that data timestamps are rounded onto before the per-channel duplicate check.
		/// </summary>
		private readonly TimeSpan _dataAlignment = TimeSpan.FromSeconds(1);

		private readonly Logger _logger = LoggerProvider.GetLogger(ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(35322));

		#endregion

		#region Properties

		public sealed override string Name { get; } = ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(35131);



		/// <summary>
		/// Live view over the dictionary values, so it lists only the channels registered in the
		/// constructor.
		/// </summary>
		public IEnumerable<IDataEntityController> DataEntityControllers => _temperatureEntities.Values;

        #endregion

        #region Constructor

        /// <summary>
        /// The device must be an XmcCard with a temperature processing block; each channel needs
        /// its own Active flag and also the block's Active flag before it is registered.
        /// </summary>
        public TemperaturePacketDescriptionValidator(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		{
			_device = device as XmcCard;
			// The `as` cast yields null for a device of another type, so a wrong device type and a
			// missing block both end in this exception.
			if (_device?.TemperatureProcessingBlock == null)
            {
				throw new ArgumentNullException(ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(35270), ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(34358));
			}

			// ActivationState is tested as a bit flag, so other flags set alongside Active do not
			// matter; when the block is not active, no channel is registered.
			if ((_device.TemperatureProcessingBlock.ActivationState & ActivationState.Active) == ActivationState.Active)
            {
				if (((_device.TemperatureProcessingBlock.FpgaCoreExternalCurrent).ActivationState & ActivationState.Active) == ActivationState.Active)
                {
					// A channel whose controller the provider cannot find is logged and left out,
					// so it never yields items, even when allData is set.
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperatureProcessingBlock.FpgaCoreExternalCurrent.Identifier, out var entityController))
                    {
						_temperatureEntities.Add(FPGA_CORE_EXT, entityController);
					}
					else
                    {
						_logger.Error(Name + ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(34534) + _device.TemperatureProcessingBlock.FpgaCoreExternalCurrent.Name);
					}
				}

				if (((_device.TemperatureProcessingBlock.PpcTopBoardCurrent).ActivationState & ActivationState.Active) == ActivationState.Active)
                {
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperatureProcessingBlock.PpcTopBoardCurrent.Identifier, out var entityController))
                    {
						_temperatureEntities.Add(BOARD_TOP_PPC, entityController);
					}
					else
                    {
						_logger.Error(Name + ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(34534) + _device.TemperatureProcessingBlock.PpcTopBoardCurrent.Name);
					}
				}

				if (((_device.TemperatureProcessingBlock.FpgaTopBoardCurrent).ActivationState & ActivationState.Active) == ActivationState.Active)
                {
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperatureProcessingBlock.FpgaTopBoardCurrent.Identifier, out var entityController))
                    {
						_temperatureEntities.Add(BOARD_TOP_FPGA, entityController);
					}
					else
                    {
						_logger.Error(Name + ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(34534) + _device.TemperatureProcessingBlock.FpgaTopBoardCurrent.Name);
					}
				}

				if (((_device.TemperatureProcessingBlock.EthPhyTopBoardCurrent).ActivationState & ActivationState.Active) == ActivationState.Active)
                {
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperatureProcessingBlock.EthPhyTopBoardCurrent.Identifier, out var entityController))
                    {
						_temperatureEntities.Add(BOARD_TOP_ETH, entityController);
					}
					else
                    {
						_logger.Error(Name + ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(34534) + _device.TemperatureProcessingBlock.EthPhyTopBoardCurrent.Name);
					}
				}

				if (((_device.TemperatureProcessingBlock.SramTopBoardCurrent).ActivationState & ActivationState.Active) == ActivationState.Active)
                {
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperatureProcessingBlock.SramTopBoardCurrent.Identifier, out var entityController))
                    {
						_temperatureEntities.Add(BOARD_TOP_SRAM, entityController);
					}
					else
                    {
						_logger.Error(Name + ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(34534) + _device.TemperatureProcessingBlock.SramTopBoardCurrent.Name);
					}
				}

				if (((_device.TemperatureProcessingBlock.PpcBottomBoardCurrent).ActivationState & ActivationState.Active) == ActivationState.Active)
                {
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperatureProcessingBlock.PpcBottomBoardCurrent.Identifier, out var entityController))
                    {
						_temperatureEntities.Add(BOARD_BOTTOM_PPC, entityController);
					}
					else
                    {
						_logger.Error(Name + ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(34534) + _device.TemperatureProcessingBlock.PpcBottomBoardCurrent.Name);
					}
				}

				if (((_device.TemperatureProcessingBlock.FpgaBottomBoardCurrent).ActivationState & ActivationState.Active) == ActivationState.Active)
                {
					if (dataProviderEntityControllersProvider.TryGetEntityController(_device.TemperatureProcessingBlock.FpgaBottomBoardCurrent.Identifier, out var entityController))
                    {
						_temperatureEntities.Add(BOARD_BOTTOM_FPGA, entityController);
					}
					else
                    {
						_logger.Error(Name + ch.AlraBex.Lantaria.Xmc.Driver.StringConstants.GetStringConstant(34534) + _device.TemperatureProcessingBlock.FpgaBottomBoardCurrent.Name);
					}
				}
			}

			// Every channel gets an entry, whether or not it was registered.
			foreach (var identifier in _packetDescriptionEntityNames)
			{
				_lastTimestampByEntity.Add(identifier, DateTime.MinValue);
			}
		}

        #endregion



        #region Methods



        /// <summary>
        /// Calls the base Initialize first, because the Parser lookups below depend on the parsed
        /// description.
        /// </summary>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
			base.Initialize(packetDescription);

			_dataTimestampSetter = dataTimestampSetter;
			try
			{
				if ((_device.TemperatureProcessingBlock.ActivationState & ActivationState.Active) == ActivationState.Active)
				{
					_configurationMapping = new Dictionary<string, ValueElement>
					{
						{ FPGA_CORE_EXT, Parser.GetDataBlockValueElement(FPGA_CORE_EXT) },
						{ BOARD_TOP_PPC, Parser.GetDataBlockValueElement(BOARD_TOP_PPC) },
						{ BOARD_TOP_FPGA, Parser.GetDataBlockValueElement(BOARD_TOP_FPGA) },
						{ BOARD_TOP_ETH, Parser.GetDataBlockValueElement(BOARD_TOP_ETH) },
						{ BOARD_TOP_SRAM, Parser.GetDataBlockValueElement(BOARD_TOP_SRAM) },
						{ BOARD_BOTTOM_PPC, Parser.GetDataBlockValueElement(BOARD_BOTTOM_PPC) },
						{ BOARD_BOTTOM_FPGA, Parser.GetDataBlockValueElement(BOARD_BOTTOM_FPGA) },
						{ TIMESTAMP_S, Parser.GetDataBlockValueElement(TIMESTAMP_S) },
						{ TIMESTAMP_NS, Parser.GetDataBlockValueElement(TIMESTAMP_NS) }
					};
				}
			}
			catch (Exception exception)
            {
				// Unwrappable exceptions pass through unchanged; any other parse failure becomes a
				// FormatException that keeps the original as its inner exception.
				if (exception.IsUnwrappable())
				{
					throw;
				}
				throw new FormatException("The packet description format is invalid.", exception);
			}
		}



		/// <summary>
		/// Reads from the packet only the timestamp and the channels that pass the filters;
		/// deviceTimestamp is returned even when the list is empty.
		/// </summary>
		public IEnumerable<XmcDataItem> CreateItems(bool allData, XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset, out DateTime deviceTimestamp)
        {
			var dataItems = new List<XmcDataItem>();
			var seconds = GetTimestampValue(TIMESTAMP_S);
			var nanoseconds = GetTimestampValue(TIMESTAMP_NS);
			// Both fields are read as uint32 and combined into one device time.
			deviceTimestamp = DateTimeExtensions.Create(seconds, nanoseconds);

			var dataTimestamp = _dataTimestampSetter.GetTimestamp(deviceTimestamp, deviceToServerConversionOffset);
			// A timestamp already on a whole second is kept as it is; any other is rounded to the
			// one-second grid.
			if (!dataTimestamp.IsAlignedOn(_dataAlignment))
			{
				dataTimestamp = dataTimestamp.Round(_dataAlignment);
			}
			foreach (var identifier in _packetDescriptionEntityNames)
			{
				// allData skips only the IsUsed check; the channel must still be registered.
				if (allData || IsItemUsed(identifier))
				{
					// The comparison is strict, so two packets that map to the same second give
					// items only from the first; an older timestamp is dropped as well.
					if (_temperatureEntities.ContainsKey(identifier) && dataTimestamp > _lastTimestampByEntity[identifier])
					{
						dataItems.Add(CreateItem(sectionCollection, dataTimestamp, identifier));
						// Updated only after an item is added, so skipped channels keep their
						// previous timestamp.
						_lastTimestampByEntity[identifier] = dataTimestamp;
					}
				}
			}

			return dataItems;




			// Reads four bytes at the element's offset in its section, using BitConverter's
			// machine byte order.
			uint GetTimestampValue(string key)
			{
				var element = _configurationMapping[key];
				return BitConverter.ToUInt32(sectionCollection[element.Section].Data, element.DataSizeOffset);
			}
		}

		/// <summary>
		/// False for an unregistered channel as well as for one whose controller reports it unused.
		/// </summary>
		private bool IsItemUsed(string identifier)
        {
			return _temperatureEntities.TryGetValue(identifier, out var entityController) && entityController.IsUsed;
		}

		/// <summary>
		/// Expects the identifier to be in both the controller map and the configuration mapping;
		/// CreateItems checks the controller map before calling.
		/// </summary>
		private XmcScalarDataItem CreateItem(XnpSectionCollection sectionCollection, DateTime timestamp, string identifier)
        {
			var valueElement = _configurationMapping[identifier];
			// The channel value is a four-byte single-precision float at the element's offset.
			var value = BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);

			_logger.Trace($"{Name}, item created, TS<{timestamp}>");
			// The entity is cast with `as`, so a controller whose entity is not an
			// IXmcScalarDataEntity passes null; the last two constructor arguments are left at
			// their defaults.
			return new XmcScalarDataItem(_temperatureEntities[identifier].Entity as IXmcScalarDataEntity, timestamp, value, default, default)
			{
				SeverityLevel = ch.AlraBex.Lantaria.SeverityLevel.NotApplicable
			};
		}

        #endregion
    }
}
