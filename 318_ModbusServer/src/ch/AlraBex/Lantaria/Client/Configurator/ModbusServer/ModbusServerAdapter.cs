/*
 * Wraps a Modbus server configuration for the configurator, passing most settings straight through
 * to it. Interface adapters are created lazily and share their configuration objects with the
 * server configuration, so editing an adapter edits the stored settings. Mapping adapters live in
 * a BindingList kept parallel to the configuration's DataMappings: create, remove and clear change
 * both lists. PopulateDataMappings rebuilds only the BindingList from the stored mappings,
 * resolving each mapping's scalar component against the active Lantaria configuration. The owned
 * DataMappingAdapters call back into this object for the address base type and default units.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
  public
    class
    ModbusServerAdapter : IModbusServerAdapter
  {
    #region Fields

    /// <summary>
    /// Holds a reference to the configuration object.
    /// </summary>
    private readonly
      ch.AlraBex.Lantaria.ModbusServer.ModbusServer
       _configuration = default;


    /// <summary>
    /// Holds a reference to the selected network interface configuration.
    /// </summary>
    private
      IModbusServerInterfaceAdapter
       _selectedInterface;


    private
      ModbusServerNetworkInterfaceAdapter
       _networkInterface;

    private
      ModbusServerSerialInterfaceAdapter
       _serialInterface;


    private readonly
      BindingList<IFieldbusMappingAdapter>
       _dataMappings = default;

    private
      LantariaConfiguration
       _lantariaServerActiveConfiguration;

    #endregion Fields

    #region Properties

    public
      LantariaConfiguration
       LantariaServerActiveConfiguration
       {
      get => _lantariaServerActiveConfiguration;
      set
      {
        _lantariaServerActiveConfiguration =
          value;
        // Copies the active configuration's revision into the server configuration, then rebuilds
        // the adapter list. Setting null skips the revision copy and only empties the adapter
        // list, leaving the stored mappings untouched.
        if (_lantariaServerActiveConfiguration != null)
          _configuration.LantariaActiveConfigurationRevision =
            _lantariaServerActiveConfiguration.Revision;
        PopulateDataMappings();
      }
    }

    /// <summary>
    /// Gets/sets the server identifier.
    /// </summary>
    public
      ServerIdentifier
       ServerIdentifier
       {
      get => _configuration.ServerIdentifier;
      set => _configuration.ServerIdentifier =
               value;
    }


    public
      Duration
       UpdateRate
       {
      get => _configuration.UpdateRate;
      set => _configuration.UpdateRate =
               value;
    }

    public
      Duration
       DataValidity
       {
      get => _configuration.DataValidity;
      set => _configuration.DataValidity =
               value;
    }


    public
      IModbusServerInterfaceAdapter
       SelectedInterface
       {
      // With nothing selected, this falls back to the network interface, which creates and
      // attaches a default one on first use.
      get => _selectedInterface ??=
               NetworkInterface;
      set
      {
        _selectedInterface =
          value;
        // Points the configuration at the adapter's own interface object. The value must not be
        // null, because its Configuration is read here.
        _configuration.SelectedInterface =
          _selectedInterface.Configuration;
      }
    }

    public
      ModbusServerNetworkInterfaceAdapter
       NetworkInterface
       {
      get
      {
        // Created on first access. The new adapter's configuration object is assigned to the
        // server configuration, so edits made through the adapter land in it directly.
        // SerialInterface follows the same pattern.
        if (_networkInterface == null)
        {
          _networkInterface =
            new
              ModbusServerNetworkInterfaceAdapter();
          _configuration.NetworkInterface =
            (ch.AlraBex.Lantaria.ModbusServer.NetworkInterface)
            _networkInterface.Configuration;
        }
        return
          _networkInterface;
      }
    }

    public
      ModbusServerSerialInterfaceAdapter
       SerialInterface
       {
      get
      {
        if (_serialInterface == null)
        {
          _serialInterface =
            new
              ModbusServerSerialInterfaceAdapter();
          _configuration.SerialInterface =
            (ch.AlraBex.Lantaria.ModbusServer.SerialInterface)
            _serialInterface.Configuration;
        }
        return
          _serialInterface;
      }
    }

    public
      string
       Name
       {
      get => _configuration.Name;
    }

    public
      Rectifier
       PhaseRectifier
       {
      get => _configuration.PhaseRectifier;
      set => _configuration.PhaseRectifier =
               value;
    }


    public
      IEnumerable<ModbusMemorySpace>
       AvailableMemorySpaces
       {
      get
      {
        return
          Enum.GetValues(typeof(ModbusMemorySpace)).OfType<ModbusMemorySpace>();
      }
    }

    public
      BindingList<IFieldbusMappingAdapter>
       DataMappings
       {
      get => _dataMappings;
    }

    public
      HashSet<UnitPreference>
       DefaultUnits
       {
      get => _configuration.DefaultUnits;
    }

    public
      ch.AlraBex.Lantaria.ModbusServer.ModbusServer
       Configuration
       {
      get => _configuration;
    }

    int
      IModbusServerAdapter.ConfigurationRevision
    {
      get => _configuration.Revision;
    }

    public
      AddressBaseType
       FieldbusAddressBaseType
       {
      get;
      set;
    }


    #endregion Properties

    #region Constructors

    public ModbusServerAdapter(ch.AlraBex.Lantaria.ModbusServer.ModbusServer configuration)
    {
      _configuration = configuration;
      // Only the interface that matches the stored selection is wrapped here; the other adapter
      // stays null until its property is first read.
      if (_configuration.SelectedInterface is ch.AlraBex.Lantaria.ModbusServer.NetworkInterface networkInterface)
      {
        _networkInterface =
          new ModbusServerNetworkInterfaceAdapter(networkInterface);
        _selectedInterface = _networkInterface;
      }
      else if (_configuration.SelectedInterface is ch.AlraBex.Lantaria.ModbusServer.SerialInterface serialInterface)
      {
        _serialInterface =
          new ModbusServerSerialInterfaceAdapter(serialInterface);
        _selectedInterface = _serialInterface;
      }

      // The list must exist before PopulateDataMappings runs. With no active configuration yet,
      // population leaves it empty.
      _dataMappings = new BindingList<IFieldbusMappingAdapter>();
      PopulateDataMappings();
    }

    #endregion Constructors

    #region Methods

    public
      IFieldbusMappingAdapter
       CreateDataMapping(ICommunicationInterfaceMappableItem item)
    {
      IModbusMappingAdapter dataMappingAdapter =
        new DataMappingAdapter(this,
                               item as
                                 ScalarComponentCommunicationInterfaceMappableItem);
      // The adapter and its configuration entry are added together, so the UI list and the
      // persisted DataMappings stay parallel.
      _dataMappings.Add(dataMappingAdapter);
      _configuration.DataMappings.Add((DataMapping)dataMappingAdapter.ConfigurationObject);
      return
        dataMappingAdapter;
    }

    public
      void
       RemoveDataMapping(IFieldbusMappingAdapter mappingAdapter)
    {
      // The UI entry is found by Equals and the configuration entry by configuration Id. When
      // nothing matches, FirstOrDefault yields null and the Remove calls change nothing. The cast
      // below requires the argument to be a DataMappingAdapter.
      IFieldbusMappingAdapter outMapping =
        _dataMappings.FirstOrDefault(x => x.Equals(mappingAdapter));
      _dataMappings.Remove(outMapping);
      DataMapping toRemove =
        _configuration.DataMappings.FirstOrDefault(x => x.Id.Equals(((DataMappingAdapter)mappingAdapter).Configuration
                                                            .Id));
      _configuration.DataMappings.Remove(toRemove);
    }

    public
      void
       ClearDataMappings()
    {
      _dataMappings.Clear();
      _configuration.DataMappings.Clear();
    }

    private
      void
       PopulateDataMappings()
    {
      try
      {
        if (_lantariaServerActiveConfiguration != null)
        {
          // Only the UI list is rebuilt. The configuration's DataMappings are the source, and
          // nothing changes in them apart from resolving each entry's ScalarComponent.
          _dataMappings.Clear();
          var dataEntities = _lantariaServerActiveConfiguration.GetEntities<IStaticDataEntity>();
          foreach (var configurationMapping in _configuration.DataMappings)
          {
            // A mapping without an entity identifier is logged as an error and gets no adapter.
            if (configurationMapping.DataEntityIdentifierId is { } notNullDataEntityIdentifierId)
            {
              // For a known, active entity, the scalar component is resolved by Id. First throws
              // if the entity lacks that component; the outer catch logs the exception, and
              // population ends with only the adapters added so far.
              if (dataEntities.TryGetValue(notNullDataEntityIdentifierId, out var dataEntity) && dataEntity.IsActive)
              {
                var scalarComponent =
                  dataEntity.ScalarComponents.First(e => e.Id == configurationMapping.ScalarComponentId);
                configurationMapping.ScalarComponent = scalarComponent;
                
                _dataMappings.Add(new DataMappingAdapter(this, configurationMapping));
              }
              else
              {
                // For an unknown or inactive entity, a warning is logged, but an adapter is still
                // created so the mapping stays listed. That adapter uses whatever ScalarComponent
                // the configuration already held.
                _logger.Warning(Properties.Resources
                                          .TryUnknownDataEntityGuid);
                _dataMappings.Add(new DataMappingAdapter(this, configurationMapping));
              }
            }
            else
              _logger.Error(Properties.Resources
                                       .DataMappingIsNotCorrectlyInitialised);
          }
        }
        else
        {
          _dataMappings.Clear();
        }
      }
      catch (Exception ex)
      {
        _logger.Error(ex);
      }
    }

    #endregion Methods

    #region Data
    
    private
      static
      readonly
        Logger
         _logger =
           LoggerProvider.GetLogger(LoggerNamesList.CONFIGURATOR);

    #endregion
  }
}
