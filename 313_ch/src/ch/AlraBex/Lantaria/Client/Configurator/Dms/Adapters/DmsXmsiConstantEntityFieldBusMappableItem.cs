/*
 * Wraps a constant entity as a fieldbus-mappable item, reading the item's description and name
 * from the entity's type name and name on each access. Equality and hashing are both delegated to
 * the wrapped entity. Two wrappers therefore match when their entities are equal under
 * object.Equals, whichever wrapper instances hold them.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    /// <summary>
    /// <see cref="IFieldbusMappableItem"/> wrapping a constant entity.
    /// Used to fill the configuration tree for the fieldbus configuration.
    /// </summary>
    public class DmsXmsiConstantEntityFieldBusMappableItem : IFieldbusMappableItem
    {
        public IDmsConstantEntity Entity { get; }

        public string TypeDescription => Entity.TypeName;
        public string Name => Entity.Name;

        public DmsXmsiConstantEntityFieldBusMappableItem(IDmsConstantEntity entity)
        {
            this.Entity = entity;
        }

        /// <summary>
        /// A null argument, or a failed cast from the overloads below, yields false before the
        /// entities are compared.
        /// </summary>
        public bool Equals(DmsXmsiConstantEntityFieldBusMappableItem other)
        {
            return other != null && object.Equals(this.Entity, other.Entity);
        }

        public bool Equals(IFieldbusMappableItem other)
        {
            return this.Equals(other as DmsXmsiConstantEntityFieldBusMappableItem);
        }

        public override bool Equals(object obj)
        {
            // Another wrapper kind, such as the boolean one, casts to null and never equals this
            // item.
            return this.Equals(obj as DmsXmsiConstantEntityFieldBusMappableItem);
        }

        public override int GetHashCode()
        {
            return Entity.GetHashCode();
        }
    }
}
