/*
 * Wraps a boolean entity as a fieldbus-mappable item whose description and name are read from the
 * entity's type name and name on each access. Two wrappers count as equal when their wrapped
 * entities are equal under object.Equals. The hash code is taken from the entity, so wrappers
 * around equal entities land in the same bucket of a set or dictionary.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    /// <summary>
    /// <see cref="IFieldbusMappableItem"/> wrapping a boolean entity.
    /// Used to fill the configuration tree for the fieldbus configuration.
    /// </summary>
    public class DmsBooleanEntityFieldBusMappableItem : IFieldbusMappableItem
    {
        public IBooleanEntity Entity { get; }

        public string TypeDescription => Entity.TypeName;
        public string Name => Entity.Name;

        public DmsBooleanEntityFieldBusMappableItem(IBooleanEntity entity)
        {
            this.Entity = entity;
        }

        public bool Equals(DmsBooleanEntityFieldBusMappableItem other)
        {
            return other != null && object.Equals(this.Entity, other.Entity);
        }

        /// <summary>
        /// An item of any other wrapper type casts to null here, so it always compares unequal,
        /// even if it holds the same entity.
        /// </summary>
        public bool Equals(IFieldbusMappableItem other)
        {
            return this.Equals(other as DmsBooleanEntityFieldBusMappableItem);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as DmsBooleanEntityFieldBusMappableItem);
        }

        public override int GetHashCode()
        {
            return Entity.GetHashCode();
        }
    }
}
