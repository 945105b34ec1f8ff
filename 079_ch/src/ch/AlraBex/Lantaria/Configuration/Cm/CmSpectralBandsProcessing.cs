/*
 * Concrete spectral-band processing node that owns three collections: frequency bands, composite
 * band spectrum data entities and band aggregation extractions. Initialize creates all three empty
 * in both constructors, and the persisted definition exposes them for saving and loading. Every
 * display and measurement value, and the frequency quantity, is read from the parent
 * ProcessingBlock, so these members need the node to be attached. Children, reference removal and
 * cloning all walk the three collections, and cloning re-points each cloned extraction at the
 * matching cloned band. ValidateNode rejects bad band sets and warns when neither an enabled
 * composite entity nor an enabled extraction exists.
 */
namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
    using ch.AlraBex.Lantaria.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Cm.Validation;
    using ch.AlraBex.Lantaria.Configuration.Validation;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Validation.Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CmSpectralBandsProcessing : CmProcessing
    {
        #region Static Fields

        public static readonly PersistedElementDefinition<CmSpectralBandsProcessing> PersistanceDefinition;

        #endregion

        #region Constructors and Destructors

        static CmSpectralBandsProcessing()
        {
            var elementTag = "spectralbandsprocessing";
            // Each collection definition pairs a serialized name with a getter and add and remove
            // delegates on the live ItemCollection. Loading therefore fills the collections that
            // Initialize created.
            var propertyDefs = new IPropertyDefinition<CmSpectralBandsProcessing>[]
            {
                new CollectionDefinition<CmSpectralBandsProcessing, CmBand>(
                    "frequencyBands",
                    node => node.FrequencyBands,
                    (node, value) => node.FrequencyBands.Add(value),
                    (node, value) => node.FrequencyBands.Remove(value),
                    true),

                new CollectionDefinition<CmSpectralBandsProcessing, CmCompositeBandSpectrumDataEntity>(
                    "compositeBandSpectrumDataEntities",
                    node => node.CompositeBandSpectrumDataEntities,
                    (node, value) => node.CompositeBandSpectrumDataEntities.Add(value),
                    (node, value) => node.CompositeBandSpectrumDataEntities.Remove(value),
                    true),

                new CollectionDefinition<CmSpectralBandsProcessing, CmBandAggregationExtraction>(
                    "bandAggregationExtractions",
                    node => node.BandAggregationExtractions,
                    (node, value) => node.BandAggregationExtractions.Add(value),
                    (node, value) => node.BandAggregationExtractions.Remove(value),
                    true)
            };

            // The factory passes the persisted id into the protected constructor, so loaded nodes
            // keep their Guid and still get initialized collections. The definition chains to
            // CmProcessing's.
            PersistanceDefinition = new PersistedElementDefinition<CmSpectralBandsProcessing>(
                elementTag,
                propertyDefs,
                id => new CmSpectralBandsProcessing(id),
                CmProcessing.PersistanceDefinition);
        }

        #endregion

        #region Properties

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return CmConfigurationNodeTypeProvider.SpectralBandsProcessing;
            }
        }

        /// <summary>
        /// This and the following overrides only forward to ProcessingBlock. Reading any of them on
        /// an unattached node dereferences null and throws.
        /// </summary>
        internal override int LineCount
        {
            get
            {
                return this.ProcessingBlock.LineCount;
            }
        }

        internal override bool IsFullSpectrum
        {
            get
            {
                return this.ProcessingBlock.IsFullSpectrum;
            }
        }

        internal override PhysicalValue MaxFullDisplayValue
        {
            get
            {
                return this.ProcessingBlock.MaxFullDisplayValue;
            }
        }

        internal override PhysicalValue MinFullDisplayValue
        {
            get
            {
                return this.ProcessingBlock.MinFullDisplayValue;
            }
        }

        internal override PhysicalValue FrequencyMaxFullDisplayValue
        {
            get
            {
                return this.ProcessingBlock.FrequencyMaxFullDisplayValue;
            }
        }

        internal override PhysicalValue FrequencyMinFullDisplayValue
        {
            get
            {
                return this.ProcessingBlock.FrequencyMinFullDisplayValue;
            }
        }

        internal override Rectifier MeasuredDataRectifier
        {
            get
            {
                return this.ProcessingBlock.MeasuredDataRectifier;
            }
        }

        internal override PhysicalQuantity PhysicalQuantity
        {
            get
            {
                return this.ProcessingBlock.PhysicalQuantity;
            }
        }

        internal override IScalarDataEntity SpeedReference
        {
            get
            {
                return this.ProcessingBlock.SpeedReference;
            }
        }

        internal override string WindowTypeInfo
        {
            get
            {
                return this.ProcessingBlock.WindowTypeInfo;
            }
        }

        /// <summary>
        /// A fresh list is built on every read, and its content depends on whether any composite
        /// band spectrum entities exist.
        /// </summary>
        internal IEnumerable<IDataEntity> SourceEntities
        {
            get
            {
                List<IDataEntity> entities = new List<IDataEntity>();

                // Composite mode: each enabled input spectrum is added once, followed by the peak
                // entity of every band for which one is found. With 2 enabled spectra and 3 bands
                // that all resolve, the list holds 2 + 6 = 8 entries.
                if (this.CompositeBandSpectrumDataEntities.Count > 0)
                {
                    foreach (CmSpectrumDataEntityEntry e in
                        this.ProcessingBlock.InputSpectra.Where(e => !e.IsDisabled))
                    {
                        entities.Add(e.SpectrumDataEntity);

                        foreach (CmBand band in this.FrequencyBands)
                        {
                            if (FrequencyDomainExtractionValidator.TryGetBandPeakEntityForBand(band, this.IsBandAggregated(band), e.SpectrumDataEntity, out IStaticDataEntity peakDataEntity))
                            {
                                entities.Add(peakDataEntity);
                            }
                        }
                    }
                }
                else
                {
                    // Extraction mode: the extractions form the outer loop, so each enabled
                    // spectrum is added once per extraction. With 2 extractions and 2 spectra,
                    // each spectrum appears twice, each followed by its peak entity for that
                    // extraction's band when one is found. With no extractions, the list is empty.
                    foreach (CmBandAggregationExtraction bandAggregationExtraction in this.BandAggregationExtractions)
                    {
                        foreach (CmSpectrumDataEntityEntry e in
                        this.ProcessingBlock.InputSpectra.Where(e => !e.IsDisabled))
                        {
                            entities.Add(e.SpectrumDataEntity);

                            if (FrequencyDomainExtractionValidator.TryGetBandPeakEntityForBand(bandAggregationExtraction.Band, this.IsBandAggregated(bandAggregationExtraction.Band), e.SpectrumDataEntity, out IStaticDataEntity peakDataEntity))
                            {
                                entities.Add(peakDataEntity);
                            }
                        }
                    }
                }

                return entities;
            }
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Stored in the value store under the string key "FrequencyBands". The setter replaces the
        /// whole collection, which Initialize relies on.
        /// </summary>
        public ItemCollection<CmBand> FrequencyBands
        {
            get
            {
                return this.GetValue<ItemCollection<CmBand>>("FrequencyBands");
            }

            set
            {
                this.SetValue(value, "FrequencyBands");
            }
        }

        public ItemCollection<CmCompositeBandSpectrumDataEntity> CompositeBandSpectrumDataEntities
        {
            get
            {
                return this.GetValue<ItemCollection<CmCompositeBandSpectrumDataEntity>>("CompositeBandSpectrumDataEntities");
            }

            set
            {
                this.SetValue(value, "CompositeBandSpectrumDataEntities");
            }
        }

        public ItemCollection<CmBandAggregationExtraction> BandAggregationExtractions
        {
            get
            {
                return this.GetValue<ItemCollection<CmBandAggregationExtraction>>("BandAggregationExtractions");
            }

            set
            {
                this.SetValue(value, "BandAggregationExtractions");
            }
        }

        #endregion

        #region Constructors and Destructors

        public CmSpectralBandsProcessing()
        {
            this.Initialize();
        }

        protected CmSpectralBandsProcessing(Guid id)
            : base(id)
        {
            this.Initialize();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Base references are cleared first, then each owned collection is cleaned through the
        /// base helper, which receives the same modifiedObjects list.
        /// </summary>
        public override void RemoveReference(
            ConfigurationNode objToRemove,
            List<ConfigurationNode> modifiedObjects)
        {
            base.RemoveReference(objToRemove, modifiedObjects);

            base.RemoveReference(this.CompositeBandSpectrumDataEntities, objToRemove, modifiedObjects);
            base.RemoveReference(this.BandAggregationExtractions, objToRemove, modifiedObjects);
            base.RemoveReference(this.FrequencyBands, objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Extraction entities come first, then composite entities filtered by type with OfType.
        /// The bands themselves contribute nothing.
        /// </summary>
        public override IEnumerable<TEntityType> GetEntities<TEntityType>()
        {
            List<TEntityType> entities = new List<TEntityType>();
            this.BandAggregationExtractions.ForEach(e => entities.AddRange(e.GetEntities<TEntityType>()));
            entities.AddRange(this.CompositeBandSpectrumDataEntities.OfType<TEntityType>());
            
            return entities;
        }

        internal override PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            return this.ProcessingBlock.GetFrequencyPhysicalQuantity(samplingMode);
        }

        /// <summary>
        /// Returns true when at least one extraction has a non-null Band whose Id equals band.Id. A
        /// null extraction collection yields false. A null band argument throws once an extraction
        /// with a Band is compared.
        /// </summary>
        public bool IsBandAggregated(CmBand band)
        {
            var bandAggregationExtractions = this.BandAggregationExtractions;
            return bandAggregationExtractions != null && bandAggregationExtractions.Count(x => x.Band != null && x.Band.Id.Equals(band.Id)) > 0;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Children are listed in a fixed order: composite entities, then extractions, then bands.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            children.AddRange(this.CompositeBandSpectrumDataEntities);
            children.AddRange(this.BandAggregationExtractions);
            children.AddRange(this.FrequencyBands);
        }

        /// <summary>
        /// Bands are cloned before extractions because the remapping loop below searches this
        /// node's already-cloned FrequencyBands.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            CmSpectralBandsProcessing other = sourceNode as CmSpectralBandsProcessing;
            if (other != null)
            {
                // copy bands
                foreach (var band in other.FrequencyBands)
                {
                    FrequencyBands.Add(band.Clone(cloneManager) as CmBand);
                }

                foreach (var compBandSpectrumDataEntity in other.CompositeBandSpectrumDataEntities)
                {
                    CompositeBandSpectrumDataEntities.Add(compBandSpectrumDataEntity.Clone(cloneManager) as CmCompositeBandSpectrumDataEntity);
                }

                foreach (var bandAggregationExtraction in other.BandAggregationExtractions)
                {
                    // The clone is cast with as, so a clone that is not a
                    // CmBandAggregationExtraction is dropped instead of added as null.
                    var extractionCopy = bandAggregationExtraction.Clone(cloneManager) as CmBandAggregationExtraction;

                    if (extractionCopy != null)
                    {
                        // override the references to the cloned bands owned by the new node
                        foreach (var band in this.FrequencyBands)
                        {
                            // A band matches when the keys are equal and the objects differ, and
                            // the first match wins. If the cloned extraction still points at
                            // source band B with key K, it is moved to the cloned band with key K.
                            // If no band matches, the extraction keeps its original reference.
                            if (extractionCopy.Band != null && !Object.Equals(extractionCopy.Band, band) && extractionCopy.Band.Key.Equals(band.Key))
                            {
                                extractionCopy.Band = band;
                                break;
                            }
                        }

                        this.BandAggregationExtractions.Add(extractionCopy);
                    }
                }
            }
        }

        /// <summary>
        /// Five activation-error checks cover the bands: no overlap, unique UserId values, valid
        /// ranges, valid extraction settings, and at least one band that is not locally disabled.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Base Node Validation
            base.ValidateNode(results);

            // Configuration specific validation
            this.ValidateProperty(
               node => node.FrequencyBands,
               ValidationResultLevel.ActivationError,
               ValidationCategories.DataIntegrity,
               new FrequencyBandOverlapValidator(),
               results);

            this.ValidateProperty(
               node => node.FrequencyBands.Select(x => x.UserId),
               ValidationResultLevel.ActivationError,
               CmValidationResultMessageProvider.FrequencyBandsUserIdDuplicates,
               ValidationCategories.DataIntegrity,
               new UniqueSequenceValidator<CmSpectralBandsProcessing, int>(),
               results);

            this.ValidateProperty(
               node => node.FrequencyBands,
               ValidationResultLevel.ActivationError,
               ValidationCategories.DataIntegrity,
               new FrequencyBandRangeValidator(),
               results);

            this.ValidateProperty(
               node => node.FrequencyBands,
               ValidationResultLevel.ActivationError,
               ValidationCategories.DataIntegrity,
               new FrequencyBandExtractionValidator(),
               results);

            this.ValidateProperty(
               node => node.FrequencyBands,
               ValidationResultLevel.ActivationError,
               ValidationCategories.DataIntegrity,
               new CountValidator<CmSpectralBandsProcessing, CmBand>(ComparisonOperator.Greater, 0, CountValidator<CmBand>.IsNotLocalyDisabled), 
               results);

            // The composite-entity count check writes into this scratch collection, which is never
            // merged into results. Its only effect is to decide whether the extraction check below
            // runs.
            var tmpResults = new ValidationResultCollection();

            this.ValidateProperty(
            node => node.CompositeBandSpectrumDataEntities,
            ValidationResultLevel.Warning,
            ValidationCategories.ChannelReferences,
            new CountValidator<CmSpectralBandsProcessing, CmCompositeBandSpectrumDataEntity>(ComparisonOperator.Greater, 0, CountValidator<CmCompositeBandSpectrumDataEntity>.IsNotLocalyDisabled),
            tmpResults);
            // The scratch collection is non-empty only when no enabled composite entity exists.
            // Only then does a missing enabled extraction raise a warning, so a node with either
            // source gets no warning.
            if (tmpResults.Count > 0)
            {
                // as long as the Extraction is valid and can be used as Source, we don't need a Warning
                this.ValidateProperty(
                    node => node.BandAggregationExtractions,
                    ValidationResultLevel.Warning,
                    ValidationCategories.Metrology,
                    new CountValidator<CmSpectralBandsProcessing, CmBandAggregationExtraction>(ComparisonOperator.Greater, 0, CountValidator<CmBandAggregationExtraction>.IsNotLocalyDisabled),
                    results);
            }
        }

        /// <summary>
        /// Called from both constructors, so the getters never return unset collections and
        /// CopyFrom and loading can add to them directly.
        /// </summary>
        private void Initialize()
        {
            this.CompositeBandSpectrumDataEntities = new ItemCollection<CmCompositeBandSpectrumDataEntity>();
            this.BandAggregationExtractions = new ItemCollection<CmBandAggregationExtraction>();
            this.FrequencyBands = new ItemCollection<CmBand>();
        }

        #endregion
    }
}
