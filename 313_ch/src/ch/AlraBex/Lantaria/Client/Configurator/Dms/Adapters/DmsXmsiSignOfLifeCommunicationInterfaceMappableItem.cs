/*
 * Wraps one communication interface as a mappable item for the sign-of-life signal, and uses a
 * fixed resource text as both its name and its type description. Equality depends only on the
 * wrapped interface, and so does the hash code, so equal items hash alike as long as the
 * interface's own Equals and GetHashCode agree.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class DmsXmsiSignOfLifeCommunicationInterfaceMappableItem : ICommunicationInterfaceMappableItem, IEquatable<ICommunicationInterfaceMappableItem>
    {
        public CommunicationInterface CommunicationInterface { get; }

        public string TypeDescription => this.Name;

        public string Name => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.XmsiFieldbusSignOfLife;

        public DmsXmsiSignOfLifeCommunicationInterfaceMappableItem(CommunicationInterface communicationInterface)
        {
            // Rejecting null here lets GetHashCode call the interface without a null check.
            CommunicationInterface = communicationInterface ?? throw new ArgumentNullException(nameof(communicationInterface));
        }


        public bool Equals(DmsXmsiSignOfLifeCommunicationInterfaceMappableItem other)
        {
            // Static object.Equals compares the two wrapped interfaces through the interface's own
            // Equals.
            return other != null && Equals(CommunicationInterface, other.CommunicationInterface);
        }

        public bool Equals(ICommunicationInterfaceMappableItem other)
        {
            // An item of any other mappable type casts to null, so it compares unequal.
            return Equals(other as DmsXmsiSignOfLifeCommunicationInterfaceMappableItem);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DmsXmsiSignOfLifeCommunicationInterfaceMappableItem);
        }

        public override int GetHashCode()
        {
            return CommunicationInterface.GetHashCode();
        }
    }
}
