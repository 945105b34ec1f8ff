/*
 * Creates sign-of-life adapters for a PROFIBUS slot, either for a new mappable item or for a
 * register loaded from configuration. Each overload checks CanUse, which comes from the generic
 * base keyed on the sign-of-life item and register types, and throws NotSupportedException when
 * the input does not fit.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
  /// <summary>
  /// The factory for the ProfibusSignOfLifeMappingAdapter.
  /// </summary>
  public class ProfibusSignOfLifeMappingAdapterFactory : ProfibusMappingAdapterFactory<DmsXmsiSignOfLifeCommunicationInterfaceMappableItem, ProfibusSignOfLifeFieldbusRegister>
  {
    #region IProfibusMappingAdapterFactory
    /// <inheritdoc />
    public override IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ICommunicationInterfaceMappableItem item)
    {
      if (CanUse(item))
      {
        return new ProfibusSignOfLifeMappingAdapter(server, item);
      }

      // Unfit input raises an exception instead of returning null, so this factory never hands out
      // a null adapter.
      throw new NotSupportedException();
    }

    /// <inheritdoc />
    public override IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ProfibusFieldbusRegister register)
    {
      if (CanUse(register))
      {
        // The register is passed on as the base type; this adapter's constructor takes
        // ProfibusFieldbusRegister directly.
        return new ProfibusSignOfLifeMappingAdapter(server, register);
      }

      throw new NotSupportedException();
    }
    #endregion

  }
}
