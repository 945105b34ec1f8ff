using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase.Adapters
{

    using Resources = ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase.Properties.Resources;

  /// <summary> Fieldbus mapping adapter. </summary>
  public abstract class FieldbusMappingAdapter :
                        IFieldbusMappingAdapter
  {
    #region Const fields

    /// <summary> Separator in the hierarchy. </summary>
    protected const string HIERARCHY_SEPARATOR = " > ";

    #endregion

    #region Private static fields

    /// <summary> The list of supported data types for this fieldbus type. </summary>
    protected static List<DigitalDataType> SupportedDataTypesList =
      new List<DigitalDataType> { DigitalDataType.Single };

    #endregion

    #region Private fields

    /// <summary> Current identifier. </summary>
    private double _id;
    /// <summary> Next identifier. </summary>
    private static int _nextId;

    #endregion

    #region Protected fields

    /// <summary> The server adapter. </summary>
    protected readonly IFieldbusServerAdapter Server;

    #endregion

    #region Public properties

    /// <summary> Gets the name of the configuration node. </summary>
    /// <value> The name of the configuration node. </value>
    public abstract string ConfigurationNodeName { get; }

    /// <summary> Gets or sets the type of the data. </summary>
    /// <value> The type of the data. </value>
    public abstract DigitalDataType DataType { get; set; }

    /// <summary> Gets or sets the unit. </summary>
    /// <value> The unit. </value>
    public abstract Unit Unit { get; set; }

    /// <summary> Gets or sets the rectifier. </summary>
    /// <value> The rectifier. </value>
    public abstract Rectifier Rectifier { get; set; }

    /// <summary> Gets the name of the rectifier. </summary>
    /// <value> The name of the rectifier. </value>
    public abstract string RectifierName { get; }

    /// <summary> Gets  the physical quantity type. </summary>
    /// <value> The type of physical quantity. </value>
    public abstract PhysicalQuantity PhysicalQuantity { get; }

    /// <summary> Gets the configuration. </summary>
    /// <value> The configuration. </value>
    public FieldbusRegister Configuration { get; protected set; }

    /// <summary> Gets the instance identifier. </summary>
    /// <value> The identifier. </value>
    public Guid Id => Configuration.Id;

    /// <summary> Gets or sets the sort identifier. </summary>
    /// <value> The sort identifier. </value>
    public double SortId
    {
      // SortId also advances the shared counter _nextId, so after a value of 7.4 is set _nextId
      // becomes 8. The counter only ever grows, and it is static, so every adapter of every
      // subclass feeds into it.
      get
      {
        return _id;
      }
      set
      {
        _id = value;
        // The comparison uses the fractional value but the stored counter is truncated. A value of
        // 5.0 with _nextId at 5 changes nothing, while 5.5 raises it to 6.
        if (_id > _nextId)
        {
          _nextId = (int)_id + 1;
        }
      }
    }

    /// <summary> Gets or sets the memory space. </summary>
    /// <value> The memory space. </value>
    public virtual ModbusMemorySpace MemorySpace
    {
      // By default no memory space is exposed, and assignments are silently ignored. Subclasses
      // that map into a Modbus space override both accessors.
      get
      {
        return ModbusMemorySpace.InputRegisters;
      }
      set
      {
      }
    }

    /// <summary> Gets a value indicating whether the data type is read only. </summary>
    /// <value> true if the data type is read only, false if not. </value>
    public virtual bool IsDataTypeReadOnly => true;

    /// <summary> Gets or sets the order of the bytes. </summary>
    /// <value> The order of the bytes. </value>
    public ByteOrder ByteOrder
    {
      get
      {
        return Configuration.ByteOrder;
      }
      set
      {
        Configuration.ByteOrder = value;
      }
    }

    /// <summary> Gets the size of the byte. </summary>
    /// <value> The size of the byte. </value>
    public int ByteSize => Configuration.ByteSize;

    /// <summary> Gets or sets the address. </summary>
    /// <value> The address. </value>
    public uint Address
    {
      get
      {
        // The register stores a raw destination address, and the base type of the server adds its
        // modifier for display. With a modifier of 1, a stored 0 shows as 1. The setter subtracts
        // the same modifier, so the two directions must use the same base type.
        return (uint)(Configuration.DestinationAddress +
                      Server.FieldbusAddressBaseType.ToAddressModifier());
      }
      set
      {
        // A displayed address smaller than the modifier gives a negative stored address, and the
        // getter casts that back to uint without a check.
        Configuration.DestinationAddress = (int)value -
                    Server.FieldbusAddressBaseType.ToAddressModifier();
      }
    }

    /// <summary> Gets or sets the minimum fieldbus range. </summary>
    /// <value> The minimum fieldbus range(nullable). </value>
    public virtual decimal? MinFieldbusValue
    {
      get
      {
        // The range properties report no value, and writing them throws. Subclasses that set
        // MinimumMaximumRangeEditable must also override the setters; otherwise an edit fails with
        // NotSupportedException.
        return null;
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    /// <summary> Gets or sets the maximum fieldbus range. </summary>
    /// <value> The maximum fieldbus range(nullable). </value>
    public virtual decimal? MaxFieldbusValue
    {
      get
      {
        return null;
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    /// <summary> Gets or sets the minimum engineering range. </summary>
    /// <value> The minimum engineering range(nullable). </value>
    public virtual float? MinEngValue
    {
      get
      {
        return null;
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    /// <summary> Gets or sets the maximum engineering range. </summary>
    /// <value> The maximum engineering range(nullable). </value>
    public virtual float? MaxEngValue
    {
      get
      {
        return null;
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    /// <summary> Gets the offset. </summary>
    /// <value> The offset. </value>
    public virtual float? DecodeOffset => null;

    /// <summary> Gets the factor. </summary>
    /// <value> The factor. </value>
    public virtual float? DecodeFactor => null;

    /// <summary> Gets the short name of the unit. </summary>
    /// <value> The short name of the unit, "N/A" if nothing is selected </value>
    public string UnitShortName
    {
      get
      {
        // A null unit gives null, not the not-applicable text, so the display can tell an unset
        // unit apart from the explicit NoUnit.
        if (Unit == null)
        {
          return null;
        }
        if (Unit == SystemUnitsProvider.Units.NoUnit)
        {
          return Resources.NotApplicable;
        }
        return Unit.Symbol;
      }
    }

    /// <summary> Gets the name of the unit. </summary>
    /// <value> The name of the unit, "N/A" if nothing is selected </value>
    public string UnitName
    {
      get
      {
        if (Unit == null)
        {
          return null;
        }
        if (Unit == SystemUnitsProvider.Units.NoUnit)
        {
          return Resources.NotApplicable;
        }
        Unit unit;
        // This lookup needs a default unit entry whose physical quantity has the same system name.
        // First throws InvalidOperationException when there is none, so every quantity that can
        // reach this point needs such an entry on the server.
        unit = Server.DefaultUnits.First(u => u.PhysicalQuantity.SystemName == 
                                      PhysicalQuantity.SystemName).Unit;
        if (Unit == unit)
        {
          // The default unit gets its symbol followed by the default marker in parentheses. Every
          // other unit shows only its symbol.
          return Unit.Symbol +" (" + Resources.DefaultString + ")";
        }
        return Unit.Symbol;
      }
    }

    /// <summary> Gets the preferred rectifier. </summary>
    /// <value>
    /// The preferred rectifier.
    /// </value>
    public virtual Rectifier PreferredRectifier => null;

    /// <summary> Gets the short name of the rectifier. </summary>
    /// <value> The short name of the rectifier. </value>
    public string RectifierShortName
    {
      get
      {
        // Unlike the unit texts, a missing rectifier shows the not-applicable text rather than
        // null.
        if (Rectifier == null)
        {
          return Resources.NotApplicable;
        }
        return Rectifier.Name;
      }
    }

    /// <summary> Gets or sets the view. </summary>
    /// <value> The view. </value>
    public ConfigurationView View { get; set; }

    /// <summary>
    /// Gets a value indicating whether should use the default value of the fieldbus register
    /// </summary>
    /// <value>
    /// True if default value should be used, false if not.
    /// </value>
    public virtual bool UseDefaultValue => true;

    /// <summary> Gets a value indicating whether the minimum and maximum range are editable. </summary>
    /// <value>
    /// True if minimum and maximum range are editable, false if not
    /// </value>
    public virtual bool MinimumMaximumRangeEditable => false;

    /// <summary> Gets a value indicating whether the byte order is editable. </summary>
    /// <value>
    /// True if byte order is editable, false if not.
    /// </value>
    public bool ByteOrderEditable => ByteSize > 1;

    /// <summary> Gets a value indicating whether the rectifier is editable. </summary>
    /// <value>
    /// True if rectifier is editable, false if not.
    /// </value>
    public virtual bool RectifierEditable => false;

    /// <summary> Gets a value indicating whether the unit is editable. </summary>
    /// <value>
    /// True if unit is editable, false if not.
    /// </value>
    public virtual bool UnitEditable => false;

    /// <summary> Gets or sets the destination bit number. </summary>
    /// <value> The destination bit number. </value>
    public byte DestinationBitNumber
    {
      get
      {
        // The bit number is shifted by the same address modifier as the register address, so a
        // stored bit 0 shows as bit 1 with a modifier of 1. The byte casts wrap rather than throw
        // when the result leaves the range 0 to 255.
        return (byte)(Configuration.DestinationBitNumber +
                      Server.FieldbusAddressBaseType.ToAddressModifier());
      }
      set
      {
        Configuration.DestinationBitNumber = 
          (byte)(value - Server.FieldbusAddressBaseType.ToAddressModifier());
      }
    }

    /// <summary> Gets the number of bits per address location. </summary>
    /// <value> The number of bits per address location. </value>
    public byte BitsPerAddressLocation => Configuration.BitsPerAddressLocation;

    /// <summary> Gets or sets the fieldbus mappable item. </summary>
    /// <value> The fieldbus mappable item. </value>
    public virtual IFieldbusMappableItem FieldbusMappableItem { get; set; }

    /// <summary>
    /// Gets the default unit.
    /// </summary>
    /// <value>
    /// The default unit.
    /// </value>
    public virtual Unit DefaultUnit { get; }

    #endregion

    #region Constructors

    /// <summary> Initializes a new instance of the <see cref="FieldbusMappingAdapter"/> class. </summary>
    /// <param name="server">   The fieldbus server. </param>
    protected FieldbusMappingAdapter(IFieldbusServerAdapter server)
    {
      // This constructor leaves Configuration null. Id, ByteOrder, ByteSize, Address,
      // DestinationBitNumber and BitsPerAddressLocation all read it, so the subclass has to assign
      // it before any of them are used.
      Server = server;
      View = ConfigurationView.Machinery;
    }

    /// <summary> Initializes a new instance of the <see cref="FieldbusMappingAdapter"/> class. </summary>
    /// <param name="server">   The fieldbus server. </param>
    /// <param name="register"> The register. </param>
    protected FieldbusMappingAdapter(IFieldbusServerAdapter server, FieldbusRegister register)
    {
      Server = server;
      Configuration = register;
      View = ConfigurationView.Machinery;
    }

    #endregion

    #region Public methods

    /// <summary> Gets a list of supported data types. </summary>
    /// <returns> The supported data types list. </returns>
    public virtual List<DigitalDataType> SupportedDataTypes()
    {
      // The list returned is the shared static instance, not a copy, so a change made by one
      // caller is seen by every adapter that does not override this method.
      return SupportedDataTypesList;
    }
    #endregion
  }
}
