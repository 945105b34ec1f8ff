/*
 * Adapter that presents a DMS constant entity as a mappable item, taking its name and type name
 * from the entity. Equality and hash code depend only on the wrapped entity, so two adapters for
 * the same entity are treated as one item.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class DmsXmsiConstantEntityCommunicationInterfaceMappableItem : ICommunicationInterfaceMappableItem, System.IEquatable<ICommunicationInterfaceMappableItem>
    {
        public IDmsConstantEntity Entity { get; }

        public string TypeDescription => Entity.TypeName;
        public string Name => Entity.Name;

        public DmsXmsiConstantEntityCommunicationInterfaceMappableItem(IDmsConstantEntity entity)
        {
            Entity = entity;
        }

        /// <summary>
        /// Returns false for null or for any item that is not this adapter type, and Object.Equals
        /// treats two null entities as equal.
        /// </summary>
        public bool Equals(DmsXmsiConstantEntityCommunicationInterfaceMappableItem other) => (other != null) && System.Object.Equals(Entity, other.Entity);
        public bool Equals(ICommunicationInterfaceMappableItem other) => this.Equals(other as DmsXmsiConstantEntityCommunicationInterfaceMappableItem);
        public override bool Equals(object obj) => Equals(obj as DmsXmsiConstantEntityCommunicationInterfaceMappableItem);
        public override int GetHashCode() => Entity.GetHashCode();
    }
}
