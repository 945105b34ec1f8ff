/*
 * Abstract adapter that presents an XMSI constant as a communication interface mappable item. Name
 * and type description are read directly from the wrapped constant. Equality and hash code depend
 * only on that constant, so two adapters that wrap the same constant compare equal and hash the
 * same.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class DmsXmsiConstantCommunicationInterfaceMappableItem : ICommunicationInterfaceMappableItem,
        System.IEquatable<ICommunicationInterfaceMappableItem>
    {
        public DmsXmsiConstant XmsiConstant { get; }
        public string TypeDescription => XmsiConstant.Type.ToString();
        public string Name => XmsiConstant.Name;

        protected DmsXmsiConstantCommunicationInterfaceMappableItem(DmsXmsiConstant constant)
        {
            XmsiConstant = constant;
        }

        /// <summary>
        /// Any subclass passes the cast, so two different derived adapters that wrap the same
        /// constant are equal. Object.Equals also treats two null constants as equal.
        /// </summary>
        public bool Equals(DmsXmsiConstantCommunicationInterfaceMappableItem other) => (other != null) && System.Object.Equals(XmsiConstant, other.XmsiConstant);

        public bool Equals(ICommunicationInterfaceMappableItem other) => this.Equals(other as DmsXmsiConstantCommunicationInterfaceMappableItem);
        public override bool Equals(object obj) => Equals(obj as DmsXmsiConstantCommunicationInterfaceMappableItem);
        public override int GetHashCode() => XmsiConstant.GetHashCode();
    }
}
