/*
 * Abstract middle layer that adds IStaticDataEntity to the duration-counter entity base;
 * subclasses must supply their scalar components and a display range. Two entities count as
 * synchronized when the other one is also a duration-counter static entity with an equal
 * processing block. No speed reference is reported, and the persistence definition adds no
 * properties and only chains to DurationCountersDataEntity's.
 */
namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    using System;
    using System.Collections.Generic;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.DurationCounters;

    public abstract class DurationCountersStaticDataEntity : DurationCountersDataEntity, IStaticDataEntity
    {
        public static readonly PersistedElementDefinition<DurationCountersStaticDataEntity> PersistanceDefinition =
          new PersistedElementDefinition<DurationCountersStaticDataEntity>
          (
             "DurationCountersStaticDataEntity",
             new IPropertyDefinition<DurationCountersStaticDataEntity>[]
             {
             },
              DurationCountersDataEntity.PersistanceDefinition
          );

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public abstract IEnumerable<IScalarComponent> ScalarComponents {get;}

        public abstract PhysicalValue MaxFullDisplayValue { get; }

        public abstract PhysicalValue MinFullDisplayValue { get; }

        protected DurationCountersStaticDataEntity()
        {
        }

        protected DurationCountersStaticDataEntity(Guid id)
            : base(id)
        {
        }

        public override Boolean IsSynchronizedWith(IDataEntity other)
        {
            // The type test comes first, so a null or foreign other returns false without being
            // dereferenced. Example: two scalar entities under groups that share one block give
            // true, while an entity of another package on the same block gives false. A matching
            // type with a null ProcessingBlock throws.
            if ((other is DurationCountersStaticDataEntity) && (other.ProcessingBlock.Equals(this.ProcessingBlock)))
            {
                return true;
            }

            return false;
        }

        protected override IScalarDataEntity GetSpeedReference()
        {
            // Null means there is no speed reference, in line with the static data items, which
            // report IsSpeedAvailable as false.
            return null;
        }
    }
}
