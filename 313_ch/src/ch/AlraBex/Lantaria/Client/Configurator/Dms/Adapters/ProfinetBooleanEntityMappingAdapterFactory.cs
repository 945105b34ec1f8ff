/*
 * Creates boolean-entity adapters for a PROFINET slot, either from a mappable item or from a
 * stored register. Each overload checks CanUse from the generic base, keyed on the boolean-entity
 * item and register types, then casts and constructs the adapter. Input that does not fit throws
 * NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
  /// <summary>
  /// The factory for the <see cref="ProfinetBooleanEntityMappingAdapter"/>.
  /// </summary>
  public class ProfinetBooleanEntityMappingAdapterFactory : ProfinetMappingAdapterFactory<DmsBooleanEntityCommunicationInterfaceMappableItem, ProfinetBooleanEntityFieldbusRegister>
  {
    #region IProfinetMappingAdapterFactory
    /// <inheritdoc />
    public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem item)
    {
      if (CanUse(item))
      {
        // The `as` cast yields null for any other type, so it relies on CanUse having accepted
        // only a DmsBooleanEntityCommunicationInterfaceMappableItem.
        return new ProfinetBooleanEntityMappingAdapter(server, item as DmsBooleanEntityCommunicationInterfaceMappableItem);
      }

      throw new NotSupportedException();
    }

    /// <inheritdoc />
    public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register)
    {
      if (CanUse(register))
      {
        // As with the item overload, the cast relies on CanUse having accepted only a
        // ProfinetBooleanEntityFieldbusRegister.
        return new ProfinetBooleanEntityMappingAdapter(server, register as ProfinetBooleanEntityFieldbusRegister);
      }

      // Unfit registers raise an exception rather than returning null to the caller.
      throw new NotSupportedException();
    }
    #endregion
  }
}
