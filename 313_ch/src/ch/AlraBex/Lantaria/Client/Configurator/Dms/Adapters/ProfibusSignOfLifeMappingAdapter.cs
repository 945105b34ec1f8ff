/*
 * Binds a PROFIBUS sign-of-life fieldbus register to a sign-of-life mappable item for the
 * configurator. It can be built from a mappable item, which creates a fresh register, or from an
 * existing register, which derives the item from the register's slot port. The node name joins the
 * slot's hardware-view hierarchy with the item name. Unit, rectifier and data type are fixed: the
 * unit comes from a dimensionless counter quantity, no rectifier applies, and only Int16 is
 * offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
  /// <summary>
  /// Handles a PROFIBUS Sign of Life for a CommunicationInterface.
  /// </summary>
  public sealed class ProfibusSignOfLifeMappingAdapter : ProfibusIntegerValueMappingAdapter
  {
    #region Properties
    #region private
    /// <summary>
    /// Null when Configuration holds any other register type, which makes ConfigurationNodeName
    /// fall back to an empty string.
    /// </summary>
    private ProfibusSignOfLifeFieldbusRegister Register => Configuration as ProfibusSignOfLifeFieldbusRegister;
    #endregion
    #region public


    /// <inheritdoc />
    public override string ConfigurationNodeName
    {
      get
      {
        var name = string.Empty;
        // The name stays empty unless the register, the item and the register's slot are all
        // present; for example, a register without a slot yields an empty name.
        if (Register != null && CommunicationInterfaceMappableItem != null && Register.Slot != null)
        {
          IEnumerable<IConfigurationNode> hardwarePath;
          // Builds a dot-separated path for the slot in the hardware view; the predicate passed in
          // selects nodes of the measurement block type.
          name = Register.Slot.GetStringHierarchy(View,
            ".",
            true,
            false,
            false,
            node => node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock),
            false,
            out hardwarePath,
            null,
            ConfigurationView.Hardware);

          // The item name follows a dot; for example, hierarchy "A.B" and item "X" give "A.B.X".
          name += "." + CommunicationInterfaceMappableItem.Name;
        }
        return name;
      }
    }

    /// <inheritdoc />
    public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
    {
      get => base.CommunicationInterfaceMappableItem;
      set
      {
        // A null value also fails this check, because `is not` is true for null, so null raises
        // ArgumentException here too.
        if (value is not DmsXmsiSignOfLifeCommunicationInterfaceMappableItem)
        {
          throw new ArgumentException("CommunicationInterfaceMappableItem is not a DmsXmsiSignOfLIfeCommunicationInterfaceMappableItem");
        }
        base.CommunicationInterfaceMappableItem = value;
      }
    }


    /// <inheritdoc />
    public override Unit Unit
    {
      get => PhysicalQuantity.ReferenceUnit;
      // Rejected rather than ignored, because the unit is derived from PhysicalQuantity.
      set => throw new NotSupportedException();
    }

    /// <inheritdoc />
    public override Rectifier Rectifier
    {
      get => null;
      set => throw new NotSupportedException();
    }

    /// <inheritdoc />
    public override string RectifierName => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;

    /// <inheritdoc />
    public override PhysicalQuantity PhysicalQuantity => PhysicalQuantity.AllPhysicalQuantities.FirstOrDefault(x => x.SystemName == "Dimensionless. Counter. 0..n");
    #endregion


    #endregion

    #region Constructors
    internal ProfibusSignOfLifeMappingAdapter(IProfibusSlotAdapter server, ICommunicationInterfaceMappableItem mappableItem) : base(server)
    {
      // The register is created before the item is assigned, so Register is non-null when
      // ConfigurationNodeName is read.
      Configuration = new ProfibusSignOfLifeFieldbusRegister();
      // A null item throws ArgumentNullException here; an item of the wrong type throws
      // ArgumentException from the property setter.
      CommunicationInterfaceMappableItem = mappableItem ?? throw new ArgumentNullException(nameof(mappableItem));
    }

    internal ProfibusSignOfLifeMappingAdapter(IProfibusSlotAdapter server, ProfibusFieldbusRegister register) : base(server, register)
    {
      // Without a slot, the item stays unset and ConfigurationNodeName returns an empty string.
      if (register.Slot != null)
      {
        CommunicationInterfaceMappableItem = new DmsXmsiSignOfLifeCommunicationInterfaceMappableItem(register.Slot.Port);
      }
    }
    #endregion

    #region IDigitalMappingAdapter
    /// <inheritdoc />
    public override List<DigitalDataType> SupportedDataTypes()
    {
      // A new list is returned on each call, so a caller can change it without affecting other
      // callers.
      return new List<DigitalDataType> { DigitalDataType.Int16 };
    }
    #endregion
  }
}
