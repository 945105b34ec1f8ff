/*
 * Wraps float and integer Xmsi constants as communication-interface mappable items; each subclass
 * only passes its constant to the shared base constructor, so each constant type gets its own item
 * type.
 */
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;

public class DmsXmsiFloatConstantCommunicationInterfaceMappableItem : DmsXmsiConstantCommunicationInterfaceMappableItem
{
    public DmsXmsiFloatConstantCommunicationInterfaceMappableItem(DmsXmsiFloatConstant constant) : base(constant)
    {
    }
}

public class DmsXmsiIntegerConstantCommunicationInterfaceMappableItem : DmsXmsiConstantCommunicationInterfaceMappableItem
{
    public DmsXmsiIntegerConstantCommunicationInterfaceMappableItem(DmsXmsiIntegerConstant constant) : base(constant)
    {
    }
}
