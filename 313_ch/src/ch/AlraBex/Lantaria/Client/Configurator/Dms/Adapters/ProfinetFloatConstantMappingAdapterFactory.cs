/*
 * Creates ProfinetFloatConstantMappingAdapter instances from a mappable item or a register. It
 * accepts only items whose XmsiConstant is a DmsXmsiFloatConstant. Any input that fails the CanUse
 * check raises NotSupportedException.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
	using System;

	public class ProfinetFloatConstantMappingAdapterFactory : ProfinetMappingAdapterFactory<DmsXmsiConstantCommunicationInterfaceMappableItem, ProfinetFloatConstantFieldbusRegister>
	{
		public override bool CanUse(ICommunicationInterfaceMappableItem item)
		{
			// The item must be a constant item holding a float constant. The adapter's setter also
			// requires the item to be a DmsXmsiFloatConstantCommunicationInterfaceMappableItem; an
			// accepted item of another subtype makes the constructor throw ArgumentException.
			return item is DmsXmsiConstantCommunicationInterfaceMappableItem dmsXmsiConstantCommunicationInterfaceMappableItem && dmsXmsiConstantCommunicationInterfaceMappableItem.XmsiConstant is DmsXmsiFloatConstant;
		}

		public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem item)
		{
			if (this.CanUse(item))
			{
				return new ProfinetFloatConstantMappingAdapter(server, item);
			}

			throw new NotSupportedException();
		}

		public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register)
		{
			if (this.CanUse(register))
			{
				// The register overload relies on the inherited CanUse check before casting the
				// register.
				return new ProfinetFloatConstantMappingAdapter(server, register as ProfinetFloatConstantFieldbusRegister);
			}

			throw new NotSupportedException();
		}
	}
}
