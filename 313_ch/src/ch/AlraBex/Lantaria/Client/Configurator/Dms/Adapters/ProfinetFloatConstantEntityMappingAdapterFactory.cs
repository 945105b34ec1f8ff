/*
 * Creates ProfinetFloatConstantEntityMappingAdapter instances, either from a mappable item or from
 * a saved register. The inherited CanUse checks decide whether the input fits, and any input that
 * fails those checks raises NotSupportedException.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
	using System;

	public class ProfinetFloatConstantEntityMappingAdapterFactory : ProfinetMappingAdapterFactory<DmsXmsiConstantEntityCommunicationInterfaceMappableItem, ProfinetPhysicalValueConstantEntityFieldbusRegister>
	{
		public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem item)
		{
			// This factory does not override CanUse, so the base class check for this item type
			// applies.
			if (this.CanUse(item))
			{
				return new ProfinetFloatConstantEntityMappingAdapter(server, item);
			}

			throw new NotSupportedException();
		}

		public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register)
		{
			if (this.CanUse(register))
			{
				// Once CanUse has accepted the register, the "as" cast selects the constructor
				// that rebuilds the mappable item from the register.
				return new ProfinetFloatConstantEntityMappingAdapter(server, register as ProfinetPhysicalValueConstantEntityFieldbusRegister);
			}

			throw new NotSupportedException();
		}
	}
}
