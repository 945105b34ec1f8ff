using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <summary>
    /// Represents a base data entity for CM (Combustion Monitoring) systems, encapsulating common properties and
    /// behaviors.
    /// </summary>
    /// <remarks>This class serves as a foundation for specific CM data entities, providing shared
    /// functionality such as activation state, persistence definitions, and server-side processing. It inherits from
    /// <see cref="DataEntity"/> and is designed to be extended by more specialized CM data entity
    /// implementations.</remarks>
    [LantariaXmlSerializable(ContributesToSharedSchema = true)]
    [NonAggregatedNodeDataMember]
    public abstract partial class CmDataEntity : DataEntity
    {
        public static readonly PersistedElementDefinition<CmDataEntity> PersistanceDefinition;

        /// <summary>
        /// The state is derived from the disabled flag together with every source node and the
        /// parent, so a change in any of them changes this entity.
        /// </summary>
        public override ActivationState ActivationState
        {
            get
            {
                return DetermineActivationState(
                    IsDisabled,
                    SourceEntities.OfType<IConfigurationNode>().Concat(new IConfigurationNode[] { Parent }).ToArray());
            }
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
            get { return CmGlobalProvider.PackageId; }
        }

        /// <summary>
        /// Zero means these entities set no lower bound of their own on the update rate.
        /// </summary>
        public override TimeSpan QuickestUpdateRate
        {
            get { return TimeSpan.Zero; }
        }

        public override TimeSpan UpdateRate
        {
            // The processing block is cast directly, so any block that is not a
            // ServerProcessingBlock throws an InvalidCastException here.
            get { return ((ServerProcessingBlock)ProcessingBlock).UpdateRate; }
        }

        protected CmDataEntity()
        {
        }

        protected CmDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Two entities are synchronized only when both are CM entities sharing an equal processing
        /// block.
        /// </summary>
        public override bool IsSynchronizedWith(IDataEntity other)
        {
            return other is CmDataEntity && other.ProcessingBlock.Equals(ProcessingBlock) ? true : false;
        }

        static CmDataEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<CmDataEntity>(
                "CmDataEntity",
                new IPropertyDefinition<CmDataEntity>[0],
                DataEntity.PersistanceDefinition,
                null);
        }
    }
}
