using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
    public abstract partial class HardwareDevice : ConfigurationNode, ISystem
    {
        public static readonly PersistedElementDefinition<HardwareDevice> PersistanceDefinition = new PersistedElementDefinition<HardwareDevice>(nameof(HardwareDevice), Array.Empty<IPropertyDefinition<HardwareDevice>>(), ConfigurationNode.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public abstract IEnumerable<IDevice> Devices { get; }

        public abstract SystemType SystemIdentifier { get; }

        public abstract int TotalNumberOfDynamicInput { get; }

        public abstract int TotalNumberOfPoweredDynamicInput { get; }

        public abstract int TotalNumberOfTachoInput { get; }

        public abstract int TotalNumberOfPoweredTachoInput { get; }

        public abstract int TotalNumberOfDcInput { get; }

        public abstract int TotalNumberOfPoweredDcInput { get; }

        public abstract int TotalNumberOfDcOutputs { get; }

        public abstract int TotalNumberOfRelays { get; }

        public abstract CurrentConsumption CurrentDeviceConsumption { get; }

        public abstract CurrentConsumption CurrentGenerationPerPsu { get; }

        public abstract float[] PowerEfficiencyPerPsu { get; }

        protected HardwareDevice()
        {
        }

        protected HardwareDevice(Guid id)
            : base(id)
        {
        }

        public IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>()
            where TProcessingBlock : ProcessingBlock
        {
            return GetProcessingBlocks<TProcessingBlock>(null);
        }

        public IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter)
            where TProcessingBlock : ProcessingBlock
        {
            var processingBlocks = new List<TProcessingBlock>();
            GetProcessingBlocks(processingBlocks, filter);
            return processingBlocks;
        }

        public virtual void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
            where TProcessingBlock : ProcessingBlock
        {
        }

        public Dictionary<Guid, TEntity> GetEntities<TEntity>()
            where TEntity : class, IDataEntity
        {
            var entities = new Dictionary<Guid, TEntity>();
            GetEntities(entities);
            return entities;
        }

        public virtual void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
            where TEntity : class, IDataEntity
        {
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }
    }
}
