/*
 * Creates ProfinetIntegerConstantMappingAdapter instances from a mappable item or a register. It
 * accepts only items whose XmsiConstant is a DmsXmsiIntegerConstant. Any input that fails the
 * CanUse check raises NotSupportedException.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
	using System;

	public class ProfinetIntegerConstantMappingAdapterFactory : ProfinetMappingAdapterFactory<DmsXmsiConstantCommunicationInterfaceMappableItem, ProfinetIntegerConstantFieldbusRegister>
	{
		public override bool CanUse(ICommunicationInterfaceMappableItem item)
		{
			// The item must be a constant item holding an integer constant. The adapter's setter
			// also requires a DmsXmsiIntegerConstantCommunicationInterfaceMappableItem; an
			// accepted item of another subtype makes the constructor throw ArgumentException.
			return item is DmsXmsiConstantCommunicationInterfaceMappableItem dmsXmsiConstantCommunicationInterfaceMappableItem && dmsXmsiConstantCommunicationInterfaceMappableItem.XmsiConstant is DmsXmsiIntegerConstant;
		}

		public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem item)
		{
			if (this.CanUse(item))
			{
				return new ProfinetIntegerConstantMappingAdapter(server, item);
			}

			throw new NotSupportedException();
		}

		public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register)
		{
			if (this.CanUse(register))
			{
				// The register overload uses the inherited CanUse check, then casts the register
				// for the constructor that rebuilds the item.
				return new ProfinetIntegerConstantMappingAdapter(server, register as ProfinetIntegerConstantFieldbusRegister);
			}

			throw new NotSupportedException();
		}
	}
}
