/*
 * Turns the voltage and temperature sections of an Mpc4g2 packet into scalar data items. The
 * constructor pairs each active entity of the device's voltages/temperatures block with a data
 * provider controller, keyed by its packet field name. Initialize then takes the packet
 * description and looks up, for each field name, where its value sits: section, offset and data
 * type. CreateItems walks the fixed field list and reads only the fields that have a controller
 * marked as used. Initialize must run before CreateItems, because the field positions come only
 * from that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver;

internal class Mpc4g2VoltagesTemperaturesDataParser : PacketDescriptionValidator, IXnpVoltagesTemperaturesDataParser
{
   /// <summary>
   /// Packet description field names. They are used both as keys of _voltageEntities and
   /// _configurationMapping and as the names looked up in the packet description, so each must
   /// match the description exactly.
   /// </summary>
   private const string DC_CH_1 = "DC_Ch1";
   private const string DC_CH_2 = "DC_Ch2";
   private const string DC_CH_3 = "DC_Ch3";
   private const string DC_CH_4 = "DC_Ch4";
   private const string DC_AUX_1 = "DC_Aux1";
   private const string DC_AUX_2 = "DC_Aux2";
   private const string DIGITAL_POWER_SUPPLY_M10V = "DigitalPowerSupply_M10V";
   private const string DIGITAL_POWER_SUPPLY_P10V = "DigitalPowerSupply_P10V";
   private const string DIGITAL_POWER_SUPPLY_AGND = "DigitalPowerSupply_AGND";
   private const string DIGITAL_POWER_SUPPLY_REF = "DigitalPowerSupply_REF";
   private const string ICP_CPU_TEMPERATURE = "IvpTemp";
   private const string ANALOG_OUTPUT_1_VALUE = "AnalogOutput1Value";
   private const string ANALOG_OUTPUT_2_VALUE = "AnalogOutput2Value";
   private const string ANALOG_OUTPUT_3_VALUE = "AnalogOutput3Value";
   private const string ANALOG_OUTPUT_4_VALUE = "AnalogOutput4Value";
   private const string ANALOG_OUTPUT_1_STATE = "AnalogOutput1State";
   private const string ANALOG_OUTPUT_2_STATE = "AnalogOutput2State";
   private const string ANALOG_OUTPUT_3_STATE = "AnalogOutput3State";
   private const string ANALOG_OUTPUT_4_STATE = "AnalogOutput4State";
   /// <summary>
   /// Field name to value position, filled by InitializeMapping. It stays null when the processing
   /// block is inactive.
   /// </summary>
   private Dictionary<string, ValueElement> _configurationMapping;
   /// <summary>
   /// Every field name in a fixed order. CreateItems follows this order, so items come out in this
   /// order whatever the contents of _voltageEntities.
   /// </summary>
   private List<string> _packetDescriptionEntityNames;
   /// <summary>
   /// Holds only fields whose entity is active and whose controller was found, so it can have fewer
   /// than the nineteen names.
   /// </summary>
   private readonly Dictionary<string, IDataProviderDataEntityController> _voltageEntities = new();

   private readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2VoltagesTemperaturesDataParser));
   private readonly Mpc4g2Device _device;

   public override string Name => "Voltages";

   public IEnumerable<IDataEntityController> DataEntityControllers => _voltageEntities.Values;

   public Mpc4g2VoltagesTemperaturesDataParser(Mpc4g2Device device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
   {
      // Only the processing block is checked, yet the exception names the device parameter. A null
      // device fails here with a NullReferenceException rather than this exception.
      if (device.VoltagesTemperaturesProcessingBlock == null)
      {
         throw new ArgumentNullException(nameof(device));
      }

      _device = device;
      InitializeDataEntities(dataProviderEntityControllersProvider);
   }

   public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
   {
      // The base Initialize receives the description first. InitializeMapping runs after it and
      // builds the field positions through Parser.
      Initialize(packetDescription);
      InitializeMapping();
   }

   public IEnumerable<ILantariaDataItem> CreateItems(XnpSectionCollection sectionCollection, DateTime serverTimeStamp)
   {
      var list = new List<ILantariaDataItem>();
      foreach (var packetDescriptionEntityName in _packetDescriptionEntityNames)
      {
         // ContainsKey comes first, because IsItemUsed indexes _voltageEntities directly and would
         // throw for a field that was never registered.
         if (_voltageEntities.ContainsKey(packetDescriptionEntityName) && IsItemUsed(packetDescriptionEntityName))
         {
            // Every item gets the same serverTimeStamp. No per-field time is read from the packet.
            list.Add(CreateItem(sectionCollection, serverTimeStamp, packetDescriptionEntityName));
         }
      }

      return list;
   }

   private void InitializeDataEntities(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
   {
      var voltagesTemperaturesProcessingBlock = _device.VoltagesTemperaturesProcessingBlock;
      // Maps each block entity to its field name. The Where keeps only entities whose
      // ActivationState has the Active flag set, so inactive entities never reach the controller
      // lookup. If two block properties returned the same entity, building the dictionary would
      // throw on the duplicate key.
      var source = new Dictionary<Mpc4g2DeviceScalarDataEntity, string>
      {
         { voltagesTemperaturesProcessingBlock.DcCh1, DC_CH_1 },
         { voltagesTemperaturesProcessingBlock.DcCh2, DC_CH_2 },
         { voltagesTemperaturesProcessingBlock.DcCh3, DC_CH_3 },
         { voltagesTemperaturesProcessingBlock.DcCh4, DC_CH_4 },
         { voltagesTemperaturesProcessingBlock.DcAux1, DC_AUX_1 },
         { voltagesTemperaturesProcessingBlock.DcAux2, DC_AUX_2 },
         { voltagesTemperaturesProcessingBlock.DigitalPowerSupplyM10V, DIGITAL_POWER_SUPPLY_M10V },
         { voltagesTemperaturesProcessingBlock.DigitalPowerSupplyP10V, DIGITAL_POWER_SUPPLY_P10V },
         { voltagesTemperaturesProcessingBlock.DigitalPowerSupplyAGND, DIGITAL_POWER_SUPPLY_AGND },
         { voltagesTemperaturesProcessingBlock.DigitalPowerSupplyRef, DIGITAL_POWER_SUPPLY_REF },
         { voltagesTemperaturesProcessingBlock.IvpTemperature, ICP_CPU_TEMPERATURE },
         { voltagesTemperaturesProcessingBlock.AnalogOutput1Value, ANALOG_OUTPUT_1_VALUE },
         { voltagesTemperaturesProcessingBlock.AnalogOutput2Value, ANALOG_OUTPUT_2_VALUE },
         { voltagesTemperaturesProcessingBlock.AnalogOutput3Value, ANALOG_OUTPUT_3_VALUE },
         { voltagesTemperaturesProcessingBlock.AnalogOutput4Value, ANALOG_OUTPUT_4_VALUE },
         { voltagesTemperaturesProcessingBlock.AnalogOutput1State, ANALOG_OUTPUT_1_STATE },
         { voltagesTemperaturesProcessingBlock.AnalogOutput2State, ANALOG_OUTPUT_2_STATE },
         { voltagesTemperaturesProcessingBlock.AnalogOutput3State, ANALOG_OUTPUT_3_STATE },
         { voltagesTemperaturesProcessingBlock.AnalogOutput4State, ANALOG_OUTPUT_4_STATE }
      }.Where((KeyValuePair<Mpc4g2DeviceScalarDataEntity, string> internalMapping) =>
         (internalMapping.Key.ActivationState & ActivationState.Active) == ActivationState.Active);
      using var enumerator = source.GetEnumerator();
      while (enumerator.MoveNext())
      {
         var current = enumerator.Current;
         // The lookup uses the entity's Identifier. A miss is only logged, so that field is left
         // out of _voltageEntities and CreateItems skips it.
         if (dataProviderEntityControllersProvider.TryGetEntityController(current.Key.Identifier, out var dataProviderController))
         {
            _voltageEntities.Add(current.Value, dataProviderController);
         }
         else
         {
            _logger.Error(Name + ": Could not retrieve data provider for value " + current.Key.Name);
         }
      }

      _packetDescriptionEntityNames = new List<string>
      {
         DC_CH_1,
         DC_CH_2,
         DC_CH_3,
         DC_CH_4,
         DC_AUX_1,
         DC_AUX_2,
         DIGITAL_POWER_SUPPLY_M10V,
         DIGITAL_POWER_SUPPLY_P10V,
         DIGITAL_POWER_SUPPLY_AGND,
         DIGITAL_POWER_SUPPLY_REF,
         ICP_CPU_TEMPERATURE,
         ANALOG_OUTPUT_1_VALUE,
         ANALOG_OUTPUT_2_VALUE,
         ANALOG_OUTPUT_3_VALUE,
         ANALOG_OUTPUT_4_VALUE,
         ANALOG_OUTPUT_1_STATE,
         ANALOG_OUTPUT_2_STATE,
         ANALOG_OUTPUT_3_STATE,
         ANALOG_OUTPUT_4_STATE
      };
   }

   /// <summary>
   /// The identifier must already be a key of _voltageEntities, otherwise the indexer throws
   /// KeyNotFoundException.
   /// </summary>
   private bool IsItemUsed(string identifier)
   {
      return _voltageEntities[identifier].IsUsed;
   }

   private Mpc4g2ScalarDataItem CreateItem(XnpSectionCollection sectionCollection, DateTime timestamp, string identifier)
   {
      // This needs InitializeMapping to have filled _configurationMapping for this field.
      var valueElement = _configurationMapping[identifier];
      float value;
      // Only the exact string "ushort" selects a two-byte read. Any other DataType is read as a
      // four-byte float.
      if (valueElement.DataType == "ushort")
      {
         // The unsigned value is widened to float, and BitConverter uses the machine's byte order.
         // For example, bytes 0x34 0x12 at the offset on a little-endian host give 0x1234 = 4660,
         // stored as 4660f.
         value = BitConverter.ToUInt16(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
      }
      else
      {
         // Reads four bytes starting at DataSizeOffset. If fewer than four bytes remain in the
         // section data, an exception is thrown.
         value = BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
      }

      _logger.Trace($"{Name}: Create Item Timestamp {timestamp}");
      // The entity is cast to Mpc4g2DeviceScalarDataEntity, so the controller must carry that
      // type. The item has no flags and a severity of NotApplicable.
      var result = new Mpc4g2ScalarDataItem((Mpc4g2DeviceScalarDataEntity)_voltageEntities[identifier].Entity, timestamp, value, Mpc4g2DataFlags.None, null)
      {
         SeverityLevel = SeverityLevel.NotApplicable
      };
      return result;
   }

   private void InitializeMapping()
   {
      try
      {
         // When the block is inactive, nothing is mapped and _configurationMapping keeps its
         // earlier value.
         if (_device.VoltagesTemperaturesProcessingBlock.IsActive)
         {
            // Asks for each of the nineteen names. Any lookup failure goes to the catch below.
            _configurationMapping = new Dictionary<string, ValueElement>
            {
               { DC_CH_1, Parser.GetDataBlockValueElement(DC_CH_1) },
               { DC_CH_2, Parser.GetDataBlockValueElement(DC_CH_2) },
               { DC_CH_3, Parser.GetDataBlockValueElement(DC_CH_3) },
               { DC_CH_4, Parser.GetDataBlockValueElement(DC_CH_4) },
               { DC_AUX_1, Parser.GetDataBlockValueElement(DC_AUX_1) },
               { DC_AUX_2, Parser.GetDataBlockValueElement(DC_AUX_2) },
               { DIGITAL_POWER_SUPPLY_M10V, Parser.GetDataBlockValueElement(DIGITAL_POWER_SUPPLY_M10V) },
               { DIGITAL_POWER_SUPPLY_P10V, Parser.GetDataBlockValueElement(DIGITAL_POWER_SUPPLY_P10V) },
               { DIGITAL_POWER_SUPPLY_AGND, Parser.GetDataBlockValueElement(DIGITAL_POWER_SUPPLY_AGND) },
               { DIGITAL_POWER_SUPPLY_REF, Parser.GetDataBlockValueElement(DIGITAL_POWER_SUPPLY_REF) },
               { ICP_CPU_TEMPERATURE, Parser.GetDataBlockValueElement(ICP_CPU_TEMPERATURE) },
               { ANALOG_OUTPUT_1_VALUE, Parser.GetDataBlockValueElement(ANALOG_OUTPUT_1_VALUE) },
               { ANALOG_OUTPUT_2_VALUE, Parser.GetDataBlockValueElement(ANALOG_OUTPUT_2_VALUE) },
               { ANALOG_OUTPUT_3_VALUE, Parser.GetDataBlockValueElement(ANALOG_OUTPUT_3_VALUE) },
               { ANALOG_OUTPUT_4_VALUE, Parser.GetDataBlockValueElement(ANALOG_OUTPUT_4_VALUE) },
               { ANALOG_OUTPUT_1_STATE, Parser.GetDataBlockValueElement(ANALOG_OUTPUT_1_STATE) },
               { ANALOG_OUTPUT_2_STATE, Parser.GetDataBlockValueElement(ANALOG_OUTPUT_2_STATE) },
               { ANALOG_OUTPUT_3_STATE, Parser.GetDataBlockValueElement(ANALOG_OUTPUT_3_STATE) },
               { ANALOG_OUTPUT_4_STATE, Parser.GetDataBlockValueElement(ANALOG_OUTPUT_4_STATE) }
            };
         }
      }
      catch (Exception ex)
      {
         // Exceptions that ExceptionHelper reports as unwrappable are rethrown unchanged, keeping
         // their type and stack.
         if (ExceptionHelper.IsUnwrappable(ex))
         {
            throw;
         }

         // Every other failure becomes a FormatException. The original is kept as the inner
         // exception, and the message points to the configuration file.
         throw new FormatException("Exception occurred during setup of Mpc4g2 Voltages and temperatures packet description. Please make sure that you are using the correct configuration file.", ex);
      }
   }
}
