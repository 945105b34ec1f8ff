/*
 * Concrete GOOSE factory for scalar components. It binds the generic base to
 * DmsScalarComponentCommunicationInterfaceMappableItem and GooseScalarComponentRegister. It builds
 * a GooseScalarComponentMappingAdapter either from a new item or from a stored register.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters.Goose
{
    public class GooseScalarComponentMappingAdapterFactory : GooseMappingAdapterFactory<DmsScalarComponentCommunicationInterfaceMappableItem, GooseScalarComponentRegister>
    {
        public override IGooseInterfaceMappingAdapter CreateAdapter(IGooseInterfaceAdapter gooseInterface, ICommunicationInterfaceMappableItem item)
        {
            // Any other item type, or null, raises NotSupportedException instead of creating an
            // adapter.
            if (CanUse(item))
            {
                return new GooseScalarComponentMappingAdapter(gooseInterface, item);
            }
            throw new NotSupportedException();
        }

        public override IGooseInterfaceMappingAdapter CreateAdapter(IGooseInterfaceAdapter gooseInterface, GooseRegister register)
        {
            if (CanUse(register))
            {
                // CanUse has already confirmed the register type, so the as cast cannot yield null
                // here.
                return new GooseScalarComponentMappingAdapter(gooseInterface, register as GooseScalarComponentRegister);
            }
            throw new NotSupportedException();
        }
    }
}
