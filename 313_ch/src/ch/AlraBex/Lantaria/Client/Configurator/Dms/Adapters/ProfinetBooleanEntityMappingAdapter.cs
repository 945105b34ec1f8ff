/*
 * Maps a boolean entity to a PROFINET fieldbus register for the configurator. When built from a
 * mappable item, it picks the concrete register class from the entity's runtime type. When built
 * from an existing register, it wraps the register's entity in a new mappable item. The data type
 * is fixed to Bit, the unit comes from the "NumericValueIn1" physical quantity, and no rectifier
 * applies; the setters for these throw NotSupportedException.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
  /// <summary>
  /// Handles an <see cref="IBooleanEntity"/> for a CommunicationInterface.
  /// </summary>
  public sealed class ProfinetBooleanEntityMappingAdapter : ProfinetMappingAdapter
  {
    #region Constants

    /// <summary>
    /// Every adapter of this type reports Bit, whichever register class was chosen.
    /// </summary>
    private const DigitalDataType DEFAULT_DATA_TYPE = DigitalDataType.Bit;

    #endregion

    #region Properties

    /// <inheritdoc />
    public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem => base.CommunicationInterfaceMappableItem;

    /// <summary>
    /// Unlike the PROFIBUS sign-of-life adapter, no hardware path is put in front of the item name.
    /// </summary>
    public override string ConfigurationNodeName => CommunicationInterfaceMappableItem == null ? string.Empty : CommunicationInterfaceMappableItem.Name;

    #endregion

    #region Properties IProfinetMappingAdapter

    /// <inheritdoc />
    public override DigitalDataType DataType
    {
      get => DEFAULT_DATA_TYPE;
      // Rejected rather than ignored, so callers cannot change the type.
      set => throw new NotSupportedException();
    }
    #endregion

    #region Properties IMappingAdapter

    /// <inheritdoc />
    public override Unit Unit
    {
      get => PhysicalQuantity.ReferenceUnit;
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
    public override PhysicalQuantity PhysicalQuantity => PhysicalQuantity.AllPhysicalQuantities.FirstOrDefault(x => x.SystemName == "NumericValueIn1");
    #endregion

    #region Constructor
    internal ProfinetBooleanEntityMappingAdapter(IProfinetSlotAdapter slotAdapter, DmsBooleanEntityCommunicationInterfaceMappableItem item) : base(slotAdapter)
    {
      // An item whose entity is null is rejected with ArgumentException.
      if (item.Entity != null)
      {
        // The first matching case wins, so if a listed entity type derives from an earlier listed
        // one, the earlier case takes it; for example, a DmsAlarmBooleanEntity yields a
        // ProfinetAlarmFieldbusRegister.
        switch (item.Entity)
        {
          case DmsAlarmBooleanEntity dmsAlarmBooleanEntity:
            Configuration = new ProfinetAlarmFieldbusRegister(dmsAlarmBooleanEntity);
            break;
          case DsiBooleanEntity dsiBooleanEntity:
            Configuration = new ProfinetDsiStatusFieldbusRegister(dsiBooleanEntity);
            break;
          case DmsLogicalFunctionBooleanEntity logicalFunctionBooleanEntity:
            Configuration = new ProfinetLogicalFunctionOutputByteFieldbusRegister(logicalFunctionBooleanEntity);
            break;
          case AlarmValidityFlagBooleanEntity alarmValidityFlagBooleanEntity:
            Configuration = new ProfinetAlarmValidityFieldbusRegister(alarmValidityFlagBooleanEntity);
            break;
          case OperatingModeBooleanEntity operatingModeBooleanEntity:
            Configuration = new ProfinetOperatingModeFieldbusRegister(operatingModeBooleanEntity);
            break;
          case ValidityFlagBooleanEntity validityFlagBooleanEntity:
            Configuration = new ProfinetScalarComponentValidityFlagFieldbusRegister(validityFlagBooleanEntity);
            break;
          case DmsXtranSensorOkCheckBooleanEntity sensorOkCheckBooleanEntity:
            Configuration = new ProfinetSensorStatusFieldbusRegister(sensorOkCheckBooleanEntity);
            break;
          case DmsXmsiConstantBooleanEntity booleanConstantBooleanEntity:
            Configuration = new ProfinetBooleanConstantFieldbusRegister(booleanConstantBooleanEntity);
            break;
          case DmsXmsiExtractedDataStatusBooleanEntity extractedDataStatusBooleanEntity:
            Configuration = new ProfinetScalarComponentStatusFieldbusRegister(extractedDataStatusBooleanEntity);
            break;
          case DmsScalarComponentRefreshBooleanEntity scalarComponentRefreshBooleanEntity:
            Configuration = new ProfinetScalarComponentRefreshFieldbusRegister(scalarComponentRefreshBooleanEntity);
            break;
          default:
            // Any entity type not listed raises NotSupportedException, and construction stops
            // before the item is stored.
            throw new NotSupportedException();
        }
      }
      else
      {
        throw new ArgumentException("BooleanEntity is not specified", nameof(item));
      }

      // Assigned only after a register has been created for the entity.
      CommunicationInterfaceMappableItem = item;
    }

    internal ProfinetBooleanEntityMappingAdapter(IProfinetSlotAdapter slotAdapter, ProfinetBooleanEntityFieldbusRegister register) : base(slotAdapter, register)
    {
      // The item is rebuilt from the register's BooleanEntity, so the loaded register decides
      // which entity the adapter shows.
      CommunicationInterfaceMappableItem = new DmsBooleanEntityCommunicationInterfaceMappableItem(register.BooleanEntity);
    }
    #endregion
  }
}
