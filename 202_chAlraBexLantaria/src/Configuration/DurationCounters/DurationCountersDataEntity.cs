/*
 * Abstract base for duration-counter data entities. It binds every subclass to the server device
 * type, to the package id from DurationCountersGlobalProvider, and to a persistence definition
 * that chains to DataEntity's. The update rate is taken from the entity's processing block, so
 * subclasses must sit under a ServerProcessingBlock.
 */
namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.DurationCounters;

    public abstract class DurationCountersDataEntity : DataEntity
    {
        /// <summary>
        /// The property array is empty: this level persists nothing beyond
        /// DataEntity.PersistanceDefinition, and subclass definitions chain to this one so the
        /// whole hierarchy is covered.
        /// </summary>
        public static readonly PersistedElementDefinition<DurationCountersDataEntity> PersistanceDefinition =
          new PersistedElementDefinition<DurationCountersDataEntity>
          (
             "DurationCountersDataEntity",
             new IPropertyDefinition<DurationCountersDataEntity>[]
             {
             },
              DataEntity.PersistanceDefinition
          );

        protected DurationCountersDataEntity()
        {
        }

        protected DurationCountersDataEntity(Guid id)
            : base(id)
        {
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override DeviceType DeviceType
        {
            get { return DeviceType.Server; }
        }

        public override PackageIdentifier Package
        {
            get { return DurationCountersGlobalProvider.PackageId; }
        }

        public override TimeSpan QuickestUpdateRate
        {
            get
            {
                // A fixed zero, not a value derived from the processing block.
                return TimeSpan.Zero;
            }
        }

        public override TimeSpan UpdateRate
        {
            get
            {
                // The cast requires a ServerProcessingBlock: another block type throws
                // InvalidCastException, and a null block passes the cast but throws
                // NullReferenceException when UpdateRate is read.
                return ((ServerProcessingBlock)this.ProcessingBlock).UpdateRate; 
            }
        }
    }
}
