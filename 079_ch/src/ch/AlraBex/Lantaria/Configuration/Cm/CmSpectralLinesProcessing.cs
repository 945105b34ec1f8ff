/*
 * Represents a processing node that holds a collection of composite line spectrum data entities.
 * Nearly all of its spectrum properties are read straight from ProcessingBlock: line count,
 * full-display ranges, rectifier, physical quantity, speed reference and window info. The
 * collection is the node's only child list, and it takes part in persistence, reference removal,
 * cloning, entity lookup and validation. The persistence definition adds only the collection and
 * takes every other stored member from the CmProcessing parent definition.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Cm.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    public class CmSpectralLinesProcessing : CmProcessing
    {
        /// <summary>
        /// The add and remove lambdas work on the live collection, so loading fills the list
        /// created by the constructor. The factory goes through the id constructor, so a loaded
        /// node keeps its stored id.
        /// </summary>
        public static readonly PersistedElementDefinition<CmSpectralLinesProcessing> PersistanceDefinition = new PersistedElementDefinition<CmSpectralLinesProcessing>
            (
                "SpectralLinesProcessing",
                new CollectionDefinition<CmSpectralLinesProcessing, CmCompositeLineSpectrumDataEntity>("CompositeLineSpectrumDataEntities",
                          n => n.CompositeLineSpectrumDataEntities,
                          (n, v) => n.CompositeLineSpectrumDataEntities.Add(v),
                          (n, v) => n.CompositeLineSpectrumDataEntities.Remove(v)
                    ),
              id => new CmSpectralLinesProcessing(id),
              parent: CmProcessing.PersistanceDefinition
            );
        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return CmConfigurationNodeTypeProvider.SpectralLinesProcessing;
            }
        }
        /// <summary>
        /// These overrides hold no state; each result comes from ProcessingBlock every time it is
        /// read, so this node must have a block before any of them is used.
        /// </summary>
        internal override int LineCount { get { return ProcessingBlock.LineCount; } }

        internal override bool IsFullSpectrum { get { return ProcessingBlock.IsFullSpectrum; } }
        internal override PhysicalValue MaxFullDisplayValue { get { return ProcessingBlock.MaxFullDisplayValue; } }
        internal override PhysicalValue MinFullDisplayValue { get { return ProcessingBlock.MinFullDisplayValue; } }

        internal override PhysicalValue FrequencyMaxFullDisplayValue { get { return ProcessingBlock.FrequencyMaxFullDisplayValue; } }
        internal override PhysicalValue FrequencyMinFullDisplayValue { get { return ProcessingBlock.FrequencyMinFullDisplayValue; } }

        internal override Rectifier MeasuredDataRectifier { get { return ProcessingBlock.MeasuredDataRectifier; } }

        internal override PhysicalQuantity PhysicalQuantity { get { return ProcessingBlock.PhysicalQuantity; } }

        internal override IScalarDataEntity SpeedReference { get { return ProcessingBlock.SpeedReference; } }

        internal override string WindowTypeInfo { get { return ProcessingBlock.WindowTypeInfo; } }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// Backed by the node's keyed value store. The key matches the collection name in the
        /// persistence definition, and a setter replaces the whole list.
        /// </summary>
        public ItemCollection<CmCompositeLineSpectrumDataEntity> CompositeLineSpectrumDataEntities
        {
            get { return GetValue<ItemCollection<CmCompositeLineSpectrumDataEntity>>("CompositeLineSpectrumDataEntities"); }
            set { SetValue(value, "CompositeLineSpectrumDataEntities"); }
        }

        /// <summary>
        /// Keeps only input spectra that are not disabled and takes their SpectrumDataEntity.
        /// OfType then drops nulls and anything that is not an IDataEntity. ToArray takes a
        /// snapshot, so later changes to the block's inputs do not change a result already
        /// returned.
        /// </summary>
        internal IEnumerable<IDataEntity> SourceEntities
        {
            get
            {
                return ProcessingBlock.InputSpectra.Where(s => !s.IsDisabled).Select(p => p.SpectrumDataEntity).OfType<IDataEntity>().ToArray();
            }
        }

        /// <summary>
        /// Both constructors start with an empty collection, so the persistence add lambda,
        /// GetChildren and CopyFrom never run into a null list.
        /// </summary>
        public CmSpectralLinesProcessing()
        {
            CompositeLineSpectrumDataEntities = new ItemCollection<CmCompositeLineSpectrumDataEntity>();
        }
        public CmSpectralLinesProcessing(System.Guid id) : base(id)
        {
            CompositeLineSpectrumDataEntities = new ItemCollection<CmCompositeLineSpectrumDataEntity>();
        }

        /// <summary>
        /// Clears references inside the composite collection first, then lets the base class handle
        /// its own members, with both adding to the same modifiedObjects list.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, System.Collections.Generic.List<ConfigurationNode> modifiedObjects)
        {
            RemoveReference(CompositeLineSpectrumDataEntities, objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }


        /// <summary>
        /// Works only on the composite collection: entities of other types, or entities held
        /// elsewhere, are not returned.
        /// </summary>
        public override IEnumerable<TEntityType> GetEntities<TEntityType>()
        {
            return CompositeLineSpectrumDataEntities.OfType<TEntityType>();
        }

        internal override PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            return ProcessingBlock.GetFrequencyPhysicalQuantity(samplingMode);
        }

        /// <summary>
        /// Adds the composite entities to the caller's list without clearing it first.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            children.AddRange(CompositeLineSpectrumDataEntities);
        }

        /// <summary>
        /// Copies the base members first, then clones each composite entity through the shared
        /// clone manager and adds it to this node's collection. If the source is not a
        /// CmSpectralLinesProcessing, only the base copy happens.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var cmSpectralLinesProcessing = sourceNode as CmSpectralLinesProcessing;
            if (cmSpectralLinesProcessing != null)
            {
                foreach (var cmCompositeLineSpectrumDataEntity in cmSpectralLinesProcessing.CompositeLineSpectrumDataEntities)
                {
                    CompositeLineSpectrumDataEntities.Add(cmCompositeLineSpectrumDataEntity.Clone(cloneManager) as CmCompositeLineSpectrumDataEntity);
                }
            }
        }

        /// <summary>
        /// Runs the base checks, then requires more than zero composite entities, counting only
        /// those not locally disabled. With two entities that are both disabled, the count is 0 and
        /// an ActivationError is reported.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            this.ValidateProperty(f => f.CompositeLineSpectrumDataEntities, ValidationResultLevel.ActivationError, "Composite line spectrum data entity list", new Common.Configuration.Validation.Validators.CountValidator<CmSpectralLinesProcessing, CmCompositeLineSpectrumDataEntity>(Common.Configuration.Validation.Validators.ComparisonOperator.Greater, 0, Common.Configuration.Validation.Validators.CountValidator<ISpectrumDataEntity>.IsNotLocalyDisabled), results);
        }
    }
}
