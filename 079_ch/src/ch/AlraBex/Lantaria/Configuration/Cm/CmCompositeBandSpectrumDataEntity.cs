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
    /// Represents a composite band spectrum data entity specific to CM (Combustion Monitoring) systems, encapsulating
    /// data and processing logic for analyzing band spectrum information.
    /// </summary>
    /// <remarks>This class provides methods and properties for managing and interacting with composite band
    /// spectrum data. It inherits from <see cref="CmSpectrumDataEntity"/> and implements
    /// <see cref="ICmCompositeSpectrumDataEntity"/>, enabling advanced spectral analysis and configuration within CM
    /// environments.</remarks>
    [NonAggregatedNodeDataMember(Name = CmNodeDataMemberNames.CompositeBandSpectrum)]
    [LantariaXmlSerializable(ContributesToSharedSchema = true)]
    public partial class CmCompositeBandSpectrumDataEntity : CmSpectrumDataEntity, ICmCompositeSpectrumDataEntity
    {
        /// <summary>
        /// This definition adds no properties of its own; all persisted state comes from the
        /// spectrum base definition.
        /// </summary>
        public static readonly PersistedElementDefinition<CmCompositeBandSpectrumDataEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get { return CmConfigurationNodeTypeProvider.CompositeBandSpectrum; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public CmSpectralBandsProcessing ConcreteProcessing
        {
            get { return GetValue<CmSpectralBandsProcessing>(CmPropertyNames.Processing); }
        }

        /// <summary>
        /// A band composite offers only the maximum and minimum functions, unlike the line
        /// composite, which offers every function.
        /// </summary>
        IEnumerable<CmSpectrumFunction> ICmCompositeSpectrumDataEntity.CompositeFunctions
        {
            get
            {
                return new[] { CmSpectrumFunction.Max, CmSpectrumFunction.Min };
            }
        }

        public override IEnumerable<ILantariaEntity> SourceEntities
        {
            // This throws if the processing value is missing or is not a bands processing, because
            // ConcreteProcessing is dereferenced without a check.
            get { return ConcreteProcessing.SourceEntities; }
        }

        public CmCompositeBandSpectrumDataEntity()
            : base()
        {
        }

        public CmCompositeBandSpectrumDataEntity(Guid id)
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

        static CmCompositeBandSpectrumDataEntity()
        {
            // The persisted element name must stay stable for stored configurations to load.
            PersistanceDefinition = new PersistedElementDefinition<CmCompositeBandSpectrumDataEntity>(
                "CmCompositeBandSpectrum",
                new IPropertyDefinition<CmCompositeBandSpectrumDataEntity>[0],
                id => new CmCompositeBandSpectrumDataEntity(id),
                CmSpectrumDataEntity.PersistanceDefinition,
                null);
        }
    }
}
