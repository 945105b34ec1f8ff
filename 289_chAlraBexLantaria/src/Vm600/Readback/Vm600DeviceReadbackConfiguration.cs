/*
 * Holds one persisted readback record of a VM600 device. The record covers the card and its slot
 * number, the rack, copies of the sensor chains, the module serial numbers, an activation time and
 * a serialization version. The persistence layer builds an instance through the private
 * constructor and then fills it through the setters and add actions in PersistanceDefinition. Code
 * that creates a record directly uses the public constructor, which copies its sequences into new
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Vm600Rack = ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Rack;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Readback
{
  public class Vm600DeviceReadbackConfiguration : IDefinedObject
  {
    #region Public Properties

    /// <summary>
    /// Only the device entry is mandatory. The two collection entries call Add and Remove on the
    /// live lists, so every instance must already own those lists before loading. The private
    /// constructor guarantees this. The constructor delegate ignores its argument.
    /// </summary>
    public static readonly PersistedElementDefinition<Vm600DeviceReadbackConfiguration> PersistanceDefinition =
      new PersistedElementDefinition<Vm600DeviceReadbackConfiguration>(
        name: LantariaResourceIdStorage.ElementNames._Vm600DevReadbackCfg,
        properties: new IPropertyDefinition<Vm600DeviceReadbackConfiguration>[]
          {
            new ObjectDefinition<Vm600DeviceReadbackConfiguration, Vm600ConnectableCard>(
              name: LantariaResourceIdStorage.ElementNames._Vm600DevReadbackCfg_DevaceProp,
              getItem: readbackConfig => readbackConfig.Device,
              setItem: (readbackConfig, device) => readbackConfig.Device = device,
              isMandatory: true),
            new ObjectDefinition<Vm600DeviceReadbackConfiguration, int>(
              name: LantariaResourceIdStorage.ElementNames._Vm600DevReadbackCfg_ModuleSlotNumberProp,
              getItem: readbackConfig => readbackConfig.ModuleSlotNumber,
              setItem: (readbackConfig, slotNumber) => readbackConfig.ModuleSlotNumber = slotNumber,
              isMandatory: false),
            new CollectionDefinition<Vm600DeviceReadbackConfiguration, ISensorChain>(
              name: LantariaResourceIdStorage.ElementNames._Vm600DevReadbackCfg_SensorChains,
              getItems: readbackConfig => readbackConfig.SensorChains,
              addItemAction: (readbackConfig, sensorChain) => readbackConfig.SensorChains.Add(item: sensorChain),
              removeItemAction: (readbackConfig, sensorChain) => readbackConfig.SensorChains.Remove(item: sensorChain),
              isMandatory: false),
            new ObjectDefinition<Vm600DeviceReadbackConfiguration, Vm600Rack>(
              name: LantariaResourceIdStorage.ElementNames._Vm600DevReadbackCfg_Vm600RackProp,
              getItem: readbackConfig => readbackConfig.Vm600Rack,
              setItem: (readbackConfig, rack) => readbackConfig.Vm600Rack = rack,
              isMandatory: false),
            new ObjectDefinition<Vm600DeviceReadbackConfiguration, DateTime>(
              name: LantariaResourceIdStorage.ElementNames._Vm600DevReadbackCfg_ActivationDateTimeProp,
              getItem: readbackConfig => readbackConfig.ActivationDateTime,
              setItem: (readbackConfig, activationDateTime) => readbackConfig.ActivationDateTime = activationDateTime,
              isMandatory: false),
            new ObjectDefinition<Vm600DeviceReadbackConfiguration, int>(
              name: LantariaResourceIdStorage.ElementNames._Vm600DevReadbackCfg_DeviceSerializationVersion,
              getItem: readbackConfig => readbackConfig.DeviceSerializationVersion,
              setItem: (readbackConfig, dataVersion) => readbackConfig.DeviceSerializationVersion = dataVersion,
              isMandatory: false),
            new CollectionDefinition<Vm600DeviceReadbackConfiguration, string>(
              name: LantariaResourceIdStorage.ElementNames._Vm600DevReadbackCfg_SerialNumbersOfModules,
              getItems: readbackConfig => readbackConfig.SerialNumbersOfModules,
              addItemAction: (readbackConfig, sn) => readbackConfig.SerialNumbersOfModules.Add(item: sn),
              removeItemAction: (readbackConfig, sn) => readbackConfig.SerialNumbersOfModules.Remove(item: sn),
              isMandatory: false)
          },
        constructorDelegate: _ => new Vm600DeviceReadbackConfiguration());

    /// <summary>
    /// Every instance returns the same shared static definition.
    /// </summary>
    public IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

    /// <summary>
    /// The device.
    /// </summary>
    public Vm600ConnectableCard Device { get; private set; }

    /// <summary>
    /// The module slot number.
    /// </summary>
    public int ModuleSlotNumber { get; private set; }

    /// <summary>
    /// There is no setter, so loading fills this list item by item through the collection
    /// definition's add action.
    /// </summary>
    public ICollection<ISensorChain> SensorChains { get; }

    /// <summary>
    /// This is set independently of Device.Rack, and neither constructor checks that the two racks
    /// match.
    /// </summary>
    public Vm600Rack Vm600Rack { get; private set; }

    public ICollection<string> SerialNumbersOfModules { get; }
    
    public DateTime ActivationDateTime { get; private set; }
    
    public int DeviceSerializationVersion { get; private set; }
    #endregion


    #region Constructors

    /// <summary>
    /// This constructor dereferences device, device.Rack and its Configuration, so a null at any of
    /// these throws before any property is set.
    /// </summary>
    public Vm600DeviceReadbackConfiguration(
      Vm600Rack vm600Rack,
      Vm600ConnectableCard device,
      int moduleSlotNumber,
      IEnumerable<string> serialNumbersOfModules,
      DateTime activationDateTime,
      int deviceSerializationVersion)
    {
      this.Device = device;
      this.ModuleSlotNumber = moduleSlotNumber;
      // The catalog's chains are copied into a new list at construction time, so later changes to
      // the catalog are not seen here. With no catalog, for example, the result is an empty list.
      this.SensorChains = device.Rack.Configuration.SensorChainCatalog?.SensorChains.ToList() ?? new List<ISensorChain>();
      this.Vm600Rack = vm600Rack;
      // The serial numbers are copied into a new list, so later changes to the caller's sequence
      // do not affect the record. Passing null throws ArgumentNullException from ToList.
      this.SerialNumbersOfModules = serialNumbersOfModules.ToList();
      this.ActivationDateTime = activationDateTime;
      this.DeviceSerializationVersion = deviceSerializationVersion;
    }

    /// <summary>
    /// This constructor is used by the persistence definition. Device and Vm600Rack stay null, the
    /// two ints stay 0 and ActivationDateTime stays default(DateTime) until the setters run.
    /// </summary>
    private Vm600DeviceReadbackConfiguration()
    {
      // The lists must exist before loading because the collection add actions call Add on them
      // directly.
      this.SerialNumbersOfModules=new List<string>();
      this.SensorChains = new List<ISensorChain>();
    }

    #endregion
  }
}
