using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <summary>
    /// Represents a composite line spectrum data entity specific to CM (Combustion Monitoring) systems, encapsulating
    /// data related to spectral line processing.
    /// </summary>
    /// <remarks>This class provides methods and properties for managing and interacting with composite line
    /// spectrum data, including configuration, processing, and calculation of spectral functions. It inherits from
    /// <see cref="CmSpectrumDataEntity"/> and implements <see cref="ICmCompositeSpectrumDataEntity"/>, ensuring
    /// compatibility with CM system requirements and extending its functionality to support specialized spectral
    /// analysis.</remarks>
    [NonAggregatedNodeDataMember(Name = CmNodeDataMemberNames.CompositeLineSpectrum)]
    [LantariaXmlSerializable(ContributesToSharedSchema = true)]
    public partial class CmCompositeLineSpectrumDataEntity : CmSpectrumDataEntity, ICmCompositeSpectrumDataEntity
    {
        public static readonly PersistedElementDefinition<CmCompositeLineSpectrumDataEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get { return CmConfigurationNodeTypeProvider.CompositeLineSpectrum; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public CmSpectralLinesProcessing ConcreteProcessing
        {
            get { return GetValue<CmSpectralLinesProcessing>(CmPropertyNames.Processing); }
        }

        /// <summary>
        /// Every defined CmSpectrumFunction value is offered, so a new enum member becomes
        /// available here automatically.
        /// </summary>
        IEnumerable<CmSpectrumFunction> ICmCompositeSpectrumDataEntity.CompositeFunctions
        {
            get
            {
                return Enum.GetValues(typeof (CmSpectrumFunction)).Cast<CmSpectrumFunction>();
            }
        }

        public override IEnumerable<ILantariaEntity> SourceEntities
        {
            // This throws if the processing value is missing or is not a lines processing.
            get { return ConcreteProcessing.SourceEntities; }
        }

        public CmCompositeLineSpectrumDataEntity()
            : base()
        {
        }

        public CmCompositeLineSpectrumDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Left empty so that no child nodes are reported for this entity.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        protected override T GetProcessingBlock<T>()
        {
            return Processing?.ProcessingBlock as T;
        }

        static CmCompositeLineSpectrumDataEntity()
        {
            // The persisted element name must stay stable for stored configurations to load.
            PersistanceDefinition = new PersistedElementDefinition<CmCompositeLineSpectrumDataEntity>(
                "CmCompositeLineSpectrum",
                new IPropertyDefinition<CmCompositeLineSpectrumDataEntity>[0],
                id => new CmCompositeLineSpectrumDataEntity(id),
                CmSpectrumDataEntity.PersistanceDefinition,
                null);
        }
    }
}
