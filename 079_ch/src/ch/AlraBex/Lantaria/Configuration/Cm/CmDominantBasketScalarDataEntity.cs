using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <summary>
    /// Represents a scalar data entity specific to CM (Combustion Monitoring) systems, encapsulating data and behavior
    /// related to dominant basket scalar values.
    /// </summary>
    /// <remarks>
    /// This class provides properties and methods for managing scalar data entities within CM systems,
    /// including configuration, persistence, and value retrieval. It extends the functionality of a base
    /// <see cref="CmScalarDataEntity"/> by adding custom behavior for dominant basket scalar operations.
    /// </remarks>
    [LantariaXmlSerializable(ContributesToSharedSchema = true)]
    [NonAggregatedNodeDataMember(Name = CmNodeDataMemberNames.DominantBasket)]
    public class CmDominantBasketScalarDataEntity : CmScalarDataEntity
    {
        /// <summary>
        /// This definition adds no properties of its own; all persisted state comes from the scalar
        /// base definition.
        /// </summary>
        public static readonly PersistedElementDefinition<CmDominantBasketScalarDataEntity> PersistanceDefinition;

        private CmScalarComponent _scalarComponent;

        protected override ConfigurationNodeType NodeType
        {
            get { return CmConfigurationNodeTypeProvider.DominantBasket; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override IEnumerable<IScalarComponent> ScalarComponents
        {
            get { return new[] { _scalarComponent }; }
        }

        /// <summary>
        /// The value is a basket identifier, not a measured amplitude, so there is no rectifier.
        /// </summary>
        public override Rectifier MeasuredDataRectifier
        {
            get { return null; }
        }

        public IEnumerable<CmSpectrumDataEntityEntry> PossibleValues
        {
            get
            {
                // A null anywhere along the Extraction chain is caught and turned into an empty
                // list, so callers never get null.
                try
                {
                    return Extraction.Processing.ProcessingBlock.InputSpectra;
                }
                catch (NullReferenceException)
                {
                    return new CmSpectrumDataEntityEntry[0];
                }
            }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            // The value is unitless because it is an identifier.
            get { return SystemUnitsProvider.PhysicalQuantities.Generic; }
        }

        public override PhysicalValue MinFullDisplayValue
        {
            get
            {
                // The range is padded by one on each side around the user ids. For example, ids 1
                // to 4 give a display range of 0 to 5. An empty list is treated as a single default id.
                return
                    new PhysicalValue(
                        PossibleValues.Select(x => x.UserId).DefaultIfEmpty().Min() - 1,
                        SystemUnitsProvider.Units.NoUnit,
                        true);
            }
        }

        public override PhysicalValue MaxFullDisplayValue
        {
            get
            {
                return
                    new PhysicalValue(
                        PossibleValues.Select(x => x.UserId).DefaultIfEmpty().Max() + 1,
                        SystemUnitsProvider.Units.NoUnit,
                        true);
            }
        }

        public override IEnumerable<ILantariaEntity> SourceEntities
        {
            // Unlike PossibleValues, this is not guarded and throws when Extraction or Processing
            // is null.
            get { return Extraction.Processing.SourceEntities; }
        }

        public CmDominantBasketScalarDataEntity()
        {
            Initialize();
        }

        public CmDominantBasketScalarDataEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        protected override T GetProcessingBlock<T>()
        {
            return Extraction?.ProcessingBlock as T;
        }

        private void Initialize()
        {
            _scalarComponent = new CmScalarComponent(this);
        }

        static CmDominantBasketScalarDataEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<CmDominantBasketScalarDataEntity>(
                "CmDominantBasket",
                new IPropertyDefinition<CmDominantBasketScalarDataEntity>[0],
                id => new CmDominantBasketScalarDataEntity(id),
                CmScalarDataEntity.PersistanceDefinition,
                null);
        }
    }
}
