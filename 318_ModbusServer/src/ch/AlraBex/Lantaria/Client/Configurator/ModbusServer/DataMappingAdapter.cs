/*
 * Presents one Modbus data mapping to the configurator, reading and writing most settings straight
 * through to a wrapped DataMapping configuration object. A mappable item links the mapping to its
 * scalar component, and the owning ModbusServerAdapter supplies the address base type and the
 * server's default units. Some values are derived rather than stored: addresses are shifted by the
 * base modifier, decode coefficients are computed from the scaling settings, and a missing unit is
 * filled in from the server defaults on first read. A static counter hands out sort ids across all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.ModbusServer;


namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
  using Resources = ch.AlraBex.Lantaria.Client.Configurator.ModbusServer.Properties.Resources;

  internal
    class
    DataMappingAdapter : IModbusMappingAdapter
  {
    #region Fields

    /// <summary>
    /// Defines the hierarchy separator.
    /// </summary>
    private const string HIERARCHY_SEPARATOR = " > ";

    /// <summary>
    /// Holds the next id of the adapter.
    /// </summary>
    private static
      int
      _nextId =
        0;


    /// <summary>
    /// Holds the sort Id of the mapping adapter.
    /// </summary>
    private
      double
      _sortId = default;


    /// <summary>
    /// Holds a reference to the modbus server adapter.
    /// </summary>
    private readonly
      ModbusServerAdapter
       _server = default;

    /// <summary>
    /// Holds the configObject.
    /// </summary>
    private readonly
      ch.AlraBex.Lantaria.ModbusServer.DataMapping
       _configuration = default;


    private
      ScalarComponentCommunicationInterfaceMappableItem
       _mappableItem = default;

    #endregion

    public
      byte
       DestinationBitNumber
       {
      get => 0;
      set
      {
      }
    }


    public
      byte
       BitsPerAddressLocation
       {
      get
      {
        throw
          new
            NotSupportedException();
      }
    }

    public
      Guid
       Id
       {
      get
      {
        throw
          new
            NotSupportedException();
      }
    }

    public
      double
       SortId
       {
      get => _sortId;
      set
      {
        _sortId =
          value;
        // Keeps the shared counter ahead of any sort id set from outside, so later adapters get
        // larger ids. For example, with _nextId at 3, setting 7.5 raises it to (int)8.5 = 8. Ids
        // assigned by the constructors come from _nextId++ and are one below the counter, so they
        // never enter this branch.
        if (_sortId >
            _nextId)
          _nextId =
            (int)(_sortId + 1.0
                 );
      }
    }

    public
      uint
       Address
       {
      // The stored destination address is shifted by the server's address-base modifier when read,
      // and the setter subtracts the same modifier, so the two round-trip. For a modifier of 1, a
      // stored 0 reads as 1 and writing 40 stores 39. The stored value is narrowed to ushort.
      get => Configuration.DestinationAddress +
               (uint)_server.FieldbusAddressBaseType.ToAddressModifier();
      set => Configuration.DestinationAddress =
               (ushort)
               (value -
                _server.FieldbusAddressBaseType.ToAddressModifier
                 ());
    }

    public
      string
       ConfigurationNodeName
    {
      get
      {
        // Joins the data entity's hierarchy for the current View with the component name using " >
        // ". For example, hierarchy "A > B" and name "C" give "A > B > C". It is empty when no
        // item is attached.
        return
          _mappableItem !=
          null
            ? _mappableItem.ScalarComponent.DataEntity.GetStringHierarchy(View,
                                                                          HIERARCHY_SEPARATOR, false, false, false) +
              HIERARCHY_SEPARATOR + _mappableItem.ScalarComponent.Name
            : string.Empty;
      }
    }

    public
      ICommunicationInterfaceMappableItem
       CommunicationInterfaceMappableItem
       {
      get => _mappableItem;
      set
      {
        // Any item that is not a scalar-component item, including null, fails the pattern and is
        // rejected with ArgumentException before any state changes.
        if (value as
              ScalarComponentCommunicationInterfaceMappableItem is not { } scalarStreamingMappable)
          throw
            new
              ArgumentException(Resources
                          .UnsupportedStreamingMappableObject);
        // The component is written into the configuration first, so the persisted mapping and the
        // adapter refer to the same scalar component.
        _configuration.ScalarComponent =
          scalarStreamingMappable.ScalarComponent;
        _mappableItem =
          scalarStreamingMappable;
      }
    }

    public
      object
       ConfigurationObject
       {
      get => _configuration;
    }

    public
      ModbusMemorySpace
       MemorySpace
       {
      get => _configuration.MemorySpace;
      set => _configuration.MemorySpace =
               value;
    }

    public
      DigitalDataType
       DataType
       {
      get => _configuration.DataType;
      set => _configuration.DataType =
               value;
    }

    public
      bool
       IsDataTypeReadOnly
       {
      get => false;
    }


    public
      decimal?
       MaxFieldbusValue
       {
      get => _configuration.MaxFieldbusValue;
      set => _configuration.MaxFieldbusValue =
               value;
    }

    public
      decimal?
       MinFieldbusValue
       {
      get => _configuration.MinFieldbusValue;
      set => _configuration.MinFieldbusValue =
               value;
    }


    public
      float?
       MaxEngValue
       {
      get => _configuration.MaxEngValue;
      set => _configuration.MaxEngValue =
               value;
    }

    public
      float?
       MinEngValue
       {
      get => _configuration.MinEngValue;
      set => _configuration.MinEngValue =
               value;
    }


    public
      float?
       DecodeFactor
       {
      get
      {
        // DecodeFactor and DecodeOffset invert the linear scaling y = ScalingFactor·x +
        // ScalingOffset. With factor 10 and offset 5, DecodeFactor is 0.1 and DecodeOffset is
        // -0.5. A fieldbus value of 25 then decodes to 25·0.1 − 0.5 = 2, which scales back to 2·10
        // + 5 = 25.
        return 1 /
               _configuration.ScalingFactor;
      }
    }

    public
      float?
       DecodeOffset
       {
      get
      {
        return -(_configuration.ScalingOffset /
                 _configuration.ScalingFactor);
      }
    }

    public
      ByteOrder
       ByteOrder
       {
      get => _configuration.ByteOrder;
      set => _configuration.ByteOrder =
               value;
    }

    public
      int
       ByteSize
       {
      get;
      set;
    }

    public
      Unit
       Unit
       {
      get
      {
        if (_configuration.Unit != null)
          return
            _configuration.Unit;
        // Without a scalar component there is no physical quantity to look up, so no default is
        // chosen.
        if (_configuration.ScalarComponent == null)
          return
            null;
        // Picks the server's default unit for this component's physical quantity, matched by
        // SystemName, and stores it through the setter so later reads return it directly. First
        // throws InvalidOperationException when the server has no default for that quantity.
        Unit =
          _server.DefaultUnits.First(u => u.PhysicalQuantity.SystemName ==
                                          PhysicalQuantity.SystemName)
                 .Unit;
        return
          _configuration.Unit;
      }
      // A unit is stored only while a scalar component is attached; otherwise any value is dropped
      // and the unit is cleared to null.
      set => _configuration.Unit =
               _configuration.ScalarComponent != null
                 ? value
                 : null;
    }

    public
      string
       UnitShortName
       {
      get => Unit?.Symbol;
    }

    public
      string
       UnitName
       {
      get
      {
        if (_mappableItem != null &&
            Unit != null &&
            PhysicalQuantity != null)
        {
          // Labels are checked in order: the data entity's own default unit, then the server
          // default for the physical quantity, then the plain symbol. A unit matching both
          // defaults gets the first label. Reading Unit above may already have stored the server
          // default.
          if (Configuration.ScalarComponent.DataEntity.DefaultUnit == Unit)
            return Unit.Symbol + HIERARCHY_SEPARATOR + Resources.DefaultString +
                   HIERARCHY_SEPARATOR;
          if (Unit ==
              _server.DefaultUnits.First(u => u.PhysicalQuantity.SystemName ==
                                              PhysicalQuantity.SystemName)
                     .Unit)
          {
            return
              $"{Unit.Symbol}{HIERARCHY_SEPARATOR}{Resources.PhysicalQuantityString}{HIERARCHY_SEPARATOR}{Resources.DefaultString}{HIERARCHY_SEPARATOR}";
          }

          return
            Unit.Symbol;
        }

        return
          null;
      }
    }

    public
      Unit
       DefaultUnit
       {
      get => _mappableItem?.ScalarComponent.PhysicalQuantity.DefaultUnit;
    }

    public
      Rectifier
       PreferredRectifier
       {
      get => _mappableItem?.ScalarComponent?.PreferredRectifier;
    }

    public
      Rectifier
       Rectifier
       {
      get => _configuration.Rectifier;
      set => _configuration.Rectifier =
               value;
    }

    public
      string
       RectifierShortName
       {
      get
      {
        return
          Rectifier ==
          null
            ? Resources
              .NotApplicable
            : Rectifier.Name;
      }
    }

    public
      string
       RectifierName
       {
      get
      {
        if (Rectifier != null &&
            _mappableItem != null)
        {
          // A rectifier equal to the component's preferred one is labelled as the default. With no
          // rectifier or no item, the not-applicable text is returned.
          if (Rectifier ==
              _mappableItem.ScalarComponent.PreferredRectifier)
            return _mappableItem.ScalarComponent.PreferredRectifier.Name + HIERARCHY_SEPARATOR + Resources.DefaultString +
                   HIERARCHY_SEPARATOR;
          return
            Rectifier.Name;
        }

        return
          Resources
            .NotApplicable;
      }
    }

    public
      ConfigurationView
       View
       {
      get;
      set;
    }

    public
      PhysicalQuantity
       PhysicalQuantity
       {
      get => _mappableItem?.ScalarComponent.PhysicalQuantity;
    }


    public
      bool
       UseDefaultValue
       {
      get
      {
        // Reads the stored fields rather than the Unit property, so checking this flag never
        // triggers the lazy default-unit assignment.
        return _configuration.Unit ==
               null &&
               _configuration.Rectifier ==
               null;
      }
    }


    public
      bool
       MinimumMaximumRangeEditable
       {
      get => DataType.IsIntegerType();
    }

    public
      bool
       ByteOrderEditable
       {
      get => true;
    }

    public
      bool
       RectifierEditable
       {
      get => Rectifier != null;
    }

    public
      bool
       UnitEditable
       {
      // Goes through the Unit getter, so for a mapping with a scalar component this check may
      // store the server default unit before answering.
      get => Unit != null;
    }


    public
      ch.AlraBex.Lantaria.ModbusServer.DataMapping
       Configuration
       {
      get => _configuration;
    }


    #region Constructors

    public DataMappingAdapter(ModbusServerAdapter server, ScalarComponentCommunicationInterfaceMappableItem item)
    {
      _server = server;
      _configuration = new ch.AlraBex.Lantaria.ModbusServer.DataMapping(item.ScalarComponent);
      CommunicationInterfaceMappableItem = item;
      View = ConfigurationView.Machinery;
      // The postfix increment gives this adapter the current counter value and then advances the
      // counter: for example, 3 is assigned and the counter becomes 4.
      SortId = _nextId++;
    }

    public DataMappingAdapter(ModbusServerAdapter server, ch.AlraBex.Lantaria.ModbusServer.DataMapping dataMappingConfiguration)
    {
      _server = server;
      _configuration = dataMappingConfiguration;
      // Rebuilds the mappable item from the stored scalar component; because a scalar item is
      // always built here, the setter's type check passes.
      CommunicationInterfaceMappableItem =
        new ScalarComponentCommunicationInterfaceMappableItem(dataMappingConfiguration.ScalarComponent);
      View = ConfigurationView.Machinery;
      SortId = _nextId++;
    }
    #endregion

    #region Methods
    
    private readonly static List<DigitalDataType> _supportedDataTypesList = new()
    {
      DigitalDataType.UInt16, DigitalDataType.UInt32, DigitalDataType.UInt64, DigitalDataType.Int16,
      DigitalDataType.Int32, DigitalDataType.Int64, DigitalDataType.Single, DigitalDataType.Double,
      DigitalDataType.Byte, DigitalDataType.SByte
    };

    
    public List<DigitalDataType> SupportedDataTypes()
    {
      return _supportedDataTypesList;
    }

    #endregion
  }
}
