/*
 * Reads board supply-voltage readings out of received packet sections and turns them into scalar
 * data items for the entity controllers mapped when the parser is built. The constructor checks
 * the device, collects one controller per active voltage channel from the provider, and seeds a
 * last-emitted timestamp for all ten channel names. Initialize must run before CreateItems: it
 * passes the packet description to the base validator and resolves each channel and the two
 * timestamp fields to value elements through Parser. CreateItems then decodes the device time,
 * converts it to server time and aligns it to a whole second. It emits at most one item per mapped
 * channel for each strictly newer timestamp, and CreateItem fills each item by reading a float at
 * the channel's offset.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Properties;

namespace ch.AlraBex.Lantaria.Xmc.Driver.DataEntityControllers
{
   /// <summary>
   /// Builds on PacketDescriptionValidator, whose Initialize and Parser provide the field lookups
   /// used below.
   /// </summary>
   internal class VoltageDataParser : PacketDescriptionValidator
   {
      /// <summary>
      /// Names looked up in the packet description for the two 32-bit parts of the device
      /// timestamp; they are not voltage channels, so they are left out of the entity name list.
      /// </summary>
      private const string TIMESTAMPS = "TimestampS";
      private const string TIMESTAMPNS = "TimestampNs";

      /// <summary>
      /// Each channel name is used both as the field name in the packet description and as the key
      /// in every per-channel dictionary in this class.
      /// </summary>
      private const string POSITIV5VDBP = "+5VD_BP";
      private const string POSITIV5VD = "+5VD";
      private const string POSITIV3_3VD = "+3.3VD";
      private const string POSITIV2_5VD = "+2.5VD";
      private const string POSITIV1_8VD = "+1.8VD";
      private const string POSITIV1_2VD = "+1.2VD";
      private const string VDDPPC = "VDD_PPC";
      private const string VDDDDR2 = "VDD_DDR2";
      private const string VDDARM = "VDD_ARM";
      private const string VDDFPGA = "VDD_FPGA";

      /// <summary>
      /// This fixed order is used when seeding timestamps and when emitting items, so output order
      /// follows this array rather than dictionary order.
      /// </summary>
      private static readonly string[] _packetDescriptionEntityNames = new string[]
      {
         POSITIV5VDBP,
         POSITIV5VD,
         POSITIV3_3VD,
         POSITIV2_5VD,
         POSITIV1_8VD,
         POSITIV1_2VD,
         VDDPPC,
         VDDDDR2,
         VDDARM,
         VDDFPGA
      };

      static readonly Logger _logger = LoggerProvider.GetLogger(nameof(VoltageDataParser));

      /// <summary>
      /// Set only by Initialize; CreateItems uses it without a null check.
      /// </summary>
      XnpDataTimestampSetter _dataTimestampSetter;

      /// <summary>
      /// Maps channel and timestamp names to their value elements (section and offset). It stays
      /// unassigned when the voltage block is inactive, so CreateItems must only be called for an
      /// active block after Initialize.
      /// </summary>
      Dictionary<string, ValueElement> _configurationMapping;

      /// <summary>
      /// Holds only channels that are active and whose controller the provider resolved; a channel
      /// without a key here is never emitted.
      /// </summary>
      readonly Dictionary<string, IDataProviderDataEntityController> _voltageEntities = new Dictionary<string, IDataProviderDataEntityController>();
      readonly XmcCard _device;
      /// <summary>
      /// Last timestamp emitted per channel. It starts at DateTime.MinValue so that the first real
      /// timestamp passes the strictly-newer test.
      /// </summary>
      readonly Dictionary<string, DateTime> _lastTimestampByEntity = new Dictionary<string, DateTime>();
      /// <summary>
      /// Output timestamps are aligned to whole seconds.
      /// </summary>
      readonly TimeSpan _dataAlignment = TimeSpan.FromSeconds(1);

      public sealed override string Name => nameof(VoltageDataParser);

      /// <summary>
      /// Returns a live view over the mapped controllers, which are filled only in the constructor.
      /// </summary>
      public IEnumerable<IDataEntityController> DataEntityControllers
      {
         get { return _voltageEntities.Values; }
      }

      /// <summary>
      /// Accepts any device but needs an XmcCard with a voltage block; the as-cast turns any other
      /// type into null, which is reported the same way as a null device.
      /// </summary>
      public VoltageDataParser(Common.Configuration.Hardware.IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
      {
         _device = device as XmcCard;
         if (_device?.VoltageProcessingBlock == null)
         {
            throw new ArgumentNullException("device", ErrorMessages.XmcDriver_VoltageDataParser_CreatingEntityControllers_NullDevice);
         }

         // With an inactive block no controllers are mapped, but the timestamp table below is
         // still seeded.
         if (_device.VoltageProcessingBlock.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
         {
            // Reused as the out target by all ten lookups. Each channel follows the same pattern:
            // skip it if inactive, add the controller under the channel name if found, otherwise
            // log an error and continue without that channel.
            IDataProviderDataEntityController dataProviderDataEntityController;
            if (_device.VoltageProcessingBlock.CurrentValue50VDBP.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValue50VDBP.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(POSITIV5VDBP, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValue50VDBP.Name);
               }
            }

            if (_device.VoltageProcessingBlock.CurrentValue50VD.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValue50VD.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(POSITIV5VD, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValue50VD.Name);
               }
            }

            if (_device.VoltageProcessingBlock.CurrentValue33VD.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValue33VD.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(POSITIV3_3VD, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValue33VD.Name);
               }
            }

            if (_device.VoltageProcessingBlock.CurrentValue25VD.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValue25VD.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(POSITIV2_5VD, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValue25VD.Name);
               }
            }

            if (_device.VoltageProcessingBlock.CurrentValue18VD.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValue18VD.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(POSITIV1_8VD, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValue18VD.Name);
               }
            }

            if (_device.VoltageProcessingBlock.CurrentValue12VD.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValue12VD.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(POSITIV1_2VD, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValue12VD.Name);
               }
            }

            if (_device.VoltageProcessingBlock.CurrentValueVDDPPC.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValueVDDPPC.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(VDDPPC, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValueVDDPPC.Name);
               }
            }

            if (_device.VoltageProcessingBlock.CurrentValueVDDDDR2.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValueVDDDDR2.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(VDDDDR2, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValueVDDDDR2.Name);
               }
            }

            if (_device.VoltageProcessingBlock.CurrentValueVDDARM.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValueVDDARM.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(VDDARM, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValueVDDARM.Name);
               }
            }

            if (_device.VoltageProcessingBlock.CurrentValueVDDFPGA.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               if (dataProviderEntityControllersProvider.TryGetEntityController(_device.VoltageProcessingBlock.CurrentValueVDDFPGA.Identifier, out dataProviderDataEntityController))
               {
                  _voltageEntities.Add(VDDFPGA, dataProviderDataEntityController);
               }
               else
               {
                  _logger.Error(Name + " The mapped data entity controller could not be found for " + _device.VoltageProcessingBlock.CurrentValueVDDFPGA.Name);
               }
            }
         }
         // Seeded for all ten names regardless of activation, so CreateItems can index this table
         // for any mapped channel without a missing key.
         foreach (string item in _packetDescriptionEntityNames)
         {
            _lastTimestampByEntity.Add(item, DateTime.MinValue);
         }
      }

      /// <summary>
      /// Call after construction and before CreateItems. Base initialization runs first, before
      /// Parser is queried for any field element.
      /// </summary>
      public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
      {
         base.Initialize(packetDescription);
         _dataTimestampSetter = dataTimestampSetter;
         try
         {
            // Only an active block gets field lookups; otherwise the mapping is left unchanged.
            if (_device.VoltageProcessingBlock.ActivationState.HasFlag(Common.Configuration.ActivationState.Active))
            {
               // All twelve names are looked up here, whether or not a controller was mapped for
               // the channel.
               _configurationMapping = new Dictionary<string, ValueElement>
               {
                  {POSITIV5VDBP,    Parser.GetDataBlockValueElement(POSITIV5VDBP)},
                  {POSITIV5VD,      Parser.GetDataBlockValueElement(POSITIV5VD)},
                  {POSITIV3_3VD,    Parser.GetDataBlockValueElement(POSITIV3_3VD)},
                  {POSITIV2_5VD,    Parser.GetDataBlockValueElement(POSITIV2_5VD)},
                  {POSITIV1_8VD,    Parser.GetDataBlockValueElement(POSITIV1_8VD)},
                  {POSITIV1_2VD,    Parser.GetDataBlockValueElement(POSITIV1_2VD)},
                  {VDDPPC,          Parser.GetDataBlockValueElement(VDDPPC)},
                  {VDDDDR2,         Parser.GetDataBlockValueElement(VDDDDR2)},
                  {VDDARM,          Parser.GetDataBlockValueElement(VDDARM)},
                  {VDDFPGA,         Parser.GetDataBlockValueElement(VDDFPGA)},
                  {TIMESTAMPS,                                                      Parser.GetDataBlockValueElement(TIMESTAMPS)},
                  {TIMESTAMPNS,                                                     Parser.GetDataBlockValueElement(TIMESTAMPNS)}
               };
            }
         }
         catch (Exception ex)
         {
            // Exceptions that ExceptionHelper marks as unwrappable are rethrown unchanged with
            // their stack; any other failure becomes a FormatException that keeps the original as
            // its inner exception.
            if (ExceptionHelper.IsUnwrappable(ex))
            {
               throw;
            }
            throw new FormatException(ErrorMessages.XmcDriver_VoltageDataParser_SetPacketDescription_PacketDescriptionError, ex);
         }
      }

      /// <summary>
      /// Returns items for mapped channels that are wanted and newer than their last output.
      /// deviceTimestamp is set before any channel is checked, so callers get it even when the list
      /// is empty.
      /// </summary>
      public IEnumerable<XmcDataItem> CreateItems(bool allData, XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset, out DateTime deviceTimestamp)
      {
         List<XmcDataItem> xmcDataItems = new();
         ValueElement valueElement = _configurationMapping[TIMESTAMPS];
         // BitConverter reads in the machine's byte order, at the element's offset within the data
         // of its section.
         uint seconds = BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
         ValueElement valueElement1 = _configurationMapping[TIMESTAMPNS];
         uint frac = BitConverter.ToUInt32(sectionCollection[valueElement1.Section].Data, valueElement1.DataSizeOffset);
         deviceTimestamp = ch.AlraBex.Lantaria.Xnp.V2.DateTimeExtensions.Create(seconds, frac);
         // The setter does the conversion to server time, including the device-to-server offset.
         DateTime timestamp = _dataTimestampSetter.GetTimestamp(deviceTimestamp, deviceToServerConversionOffset);
         // Only a timestamp that is not already on a one-second boundary goes through Round; a
         // whole-second value is kept as is.
         if (!timestamp.IsAlignedOn(_dataAlignment))
         {
            timestamp = timestamp.Round(_dataAlignment);
         }

         foreach (string vector in _packetDescriptionEntityNames)
         {
            // allData skips the IsUsed check but not the mapping test below. IsItemUsed already
            // requires a mapping, so the ContainsKey test matters only when allData is true.
            if (allData || IsItemUsed(vector))
            {
               if (_voltageEntities.ContainsKey(vector))
               {
                  // Only strictly newer times pass: a packet whose aligned time equals or precedes
                  // this channel's last output yields no item for that channel.
                  if (timestamp > _lastTimestampByEntity[vector])
                  {
                     xmcDataItems.Add(CreateItem(sectionCollection, timestamp, vector));
                     // Each channel keeps its own last time, updated right after its item is
                     // built.
                     _lastTimestampByEntity[vector] = timestamp;
                  }
               }
            }
         }

         return xmcDataItems;
      }

      /// <summary>
      /// True only when the channel has a mapped controller and that controller reports IsUsed.
      /// </summary>
      private bool IsItemUsed(string identifier)
      {
         return _voltageEntities.TryGetValue(identifier, out IDataProviderDataEntityController controller) && controller.IsUsed;
      }

      /// <summary>
      /// Reads the channel's reading as a 32-bit float at its value element. The mapped
      /// controller's entity must be an IXmcScalarDataEntity, or the cast below throws
      /// InvalidCastException.
      /// </summary>
      private XmcScalarDataItem CreateItem(XnpSectionCollection sectionCollection, DateTime timestamp, string identifier)
      {
         ValueElement valueElement = _configurationMapping[identifier];
         float a = BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
         _logger.Trace($"{Name} Data item {0}", timestamp);
         // The two trailing constructor arguments are left at their default values, and severity
         // is fixed to NotApplicable for every voltage item.
         var value = new XmcScalarDataItem((IXmcScalarDataEntity)_voltageEntities[identifier].Entity, timestamp, a, default, default)
         {
            SeverityLevel = SeverityLevel.NotApplicable
         };
         return value;
      }
   }
}
