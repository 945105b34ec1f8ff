/*
 * Defines the tacho (speed) processing block of an Xtran module. It holds a tacho input channel,
 * gear-ratio multiplier and divider values, and one speed extraction child. Entity and
 * boolean-entity queries are passed only to that extraction, and the block produces no processed
 * waveforms. The static constructor builds the persistence definition, which recreates instances
 * through the Guid constructor and then fills the channel, both ratios and the extraction from the
 * persisted properties. Cloning, reference removal and validation each handle the same four
 * members.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranTachoProcessingBlock:DmsXtranProcessingBlock, IDmsXtranSpeedExtractionParent
    {
        #region Static

        public static readonly PersistedElementDefinition<DmsXtranTachoProcessingBlock> PersistanceDefinition;
        #endregion

        protected override ConfigurationNodeType NodeType
        {
            get { return DmsConfigurationNodeTypeProvider.DmsXtranTachoProcessingBlock; }
        }

        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        #region IDmsXtranExtractionParent members
        public DmsXtranExtractionParentType ParentType
        {
            get { return DmsXtranExtractionParentType.ProcessingBlock; }
        }

        private DmsXtranTachoInputChannel _inputChannel;
        /// <summary>
        /// Declared without override, so it hides the base InputChannel. Code typed as the base
        /// class reaches the same field through GetInputChannel.
        /// </summary>
        public DmsXtranTachoInputChannel InputChannel
        {
            get { return _inputChannel; }
            set { _inputChannel = value; }
        }

        private DmsXtranSpeedExtraction _extraction;
        public DmsXtranSpeedExtraction Extraction
        {
            get
            {
                return _extraction;
            }
            set
            {
                // The field is not assigned directly. SetChildNode receives accessors for the
                // extraction's ExtractionParent and Parent so the child's parent link can be
                // handled together with the field.
                SetChildNode(ref _extraction, value, e => e.ExtractionParent, (e, ep) => e.Parent = ep);
            }
        }

        DmsXtranProcessingBlock IDmsXtranExtractionParent.ProcessingBlock
        {
            get { return this; }
        }
        #endregion

        /// <summary>
        /// Validation raises an activation error for values below 1. The value is persisted under
        /// the name "GearRatioMultiplier".
        /// </summary>
        public int TachoRatioMultiplier { get; set; } = 1;

        /// <summary>
        /// Validation raises an activation error for values below 1, so a divider of 0 is reported.
        /// The value is persisted under the name "GearRatioDivider".
        /// </summary>
        public int TachoRatioDivider { get; set; } = 1;

        /// <summary>
        /// A block created in code always starts with a fresh extraction, and the base constructor
        /// adds the alarm state entity.
        /// </summary>
        public DmsXtranTachoProcessingBlock()
        {
            this.Extraction = new DmsXtranSpeedExtraction();
        }

        /// <summary>
        /// Used by the persistence factory. Neither this constructor nor the base Guid constructor
        /// creates an extraction or a state entity, so the loaded properties supply them.
        /// </summary>
        internal DmsXtranTachoProcessingBlock(Guid id)
            : base(id)
        {

        }

        /// <summary>
        /// Only the extraction is searched and the base implementation is not called. With no
        /// extraction, the dictionary is left unchanged.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            _extraction?.GetEntities(entities);
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // The channel and extraction references held here are cleared first, and then the base
            // handles its own references.
            base.RemoveReference(ref _inputChannel, objToRemove, modifiedObjects);

            base.RemoveReference(ref _extraction, objToRemove, modifiedObjects);

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
        {
            _extraction?.GetBooleanEntities(list, filter);
        }

        /// <summary>
        /// Returns true for any channel passed in, so the adaptive-monitoring alarm search done by
        /// the base is skipped.
        /// </summary>
        public override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel)
        {
            //  Tacho block is always used even if it is not in a configured alarm

            return true;
        }

        protected override IEnumerable<IDmsXtranProcessedWaveform> BuildProcessedWaveforms()
        {
            // The result is empty, so the base ProcessedWaveforms caches an empty sequence. The
            // AC-output multiple-usage check in the base validation then never finds a match for
            // this block.
            return (new List<IDmsXtranProcessedWaveform>()).ToArray();
        }

        protected override IDmsInputChannel GetInputChannel()
        {
            // Supplies the base InputChannel and ActivationState with the tacho channel field.
            return this._inputChannel;
        }

        /// <summary>
        /// Avoids stack overflow caused by circular references between parents and children
        /// </summary>
        /// <param name="children"></param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            // A null extraction is not added, so the child list holds only the base children.
            _extraction.DoIfNotNull(children.Add);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // A source of any other type leaves this block with only the base fields copied.
            var xtranTachoProcessingBlock = sourceNode as DmsXtranTachoProcessingBlock;
            if (xtranTachoProcessingBlock != null)
            {
                this.TachoRatioMultiplier = xtranTachoProcessingBlock.TachoRatioMultiplier;

                this.TachoRatioDivider = xtranTachoProcessingBlock.TachoRatioDivider;

                // Assigns through the Extraction setter so the cloned extraction gets its parent
                // link. A null source extraction clears this block's extraction.
                this.Extraction = xtranTachoProcessingBlock._extraction == null ? null :
                    cloneManager.GetClone<DmsXtranSpeedExtraction>(xtranTachoProcessingBlock._extraction);

                // When the clone originates from the processing block library, the channel field
                // is not touched. A new block copied from the library therefore keeps a null
                // channel.
                if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock))
                {
                    //  Must use clone if not clone from the global processing block library
                    if (xtranTachoProcessingBlock._inputChannel != null)
                    {
                        _inputChannel = cloneManager.GetClone<DmsXtranTachoInputChannel>(xtranTachoProcessingBlock._inputChannel);
                    }
                }
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // A missing channel blocks activation, while a missing extraction is only a warning
            // and an inactive one is information.
            this.ValidateProperty(pb => pb.InputChannel, ValidationResultLevel.ActivationError, "InputChannel",
                Singleton<NotNullValidator<DmsXtranTachoProcessingBlock, DmsXtranTachoInputChannel>>.Instance,
                results);

            this.ValidateProperty(pb => pb.TachoRatioDivider, ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.GearboxDividerOutOfRange, "TachoRatioDivider",
                new ComparisonValidator<DmsXtranTachoProcessingBlock, int>(ComparisonOperator.GreaterOrEquals, 1),
                results);

            this.ValidateProperty(pb => pb.TachoRatioMultiplier, ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.GearboxMultiplierOutOfRange, "TachoRatioMultiplier",
                new ComparisonValidator<DmsXtranTachoProcessingBlock, int>(ComparisonOperator.GreaterOrEquals, 1),
                results);

            this.ValidateProperty(pb => pb.Extraction, ValidationResultLevel.Warning, "Extraction.IsActive",
                Singleton<NotNullValidator<DmsXtranTachoProcessingBlock, DmsXtranSpeedExtraction>>.Instance,
                results);

            this.ValidateProperty(p => p.Extraction.IsActive, ValidationResultLevel.Information,
                LantariaValidationResultMessageProvider.ProcessingBlockHasNoActiveExtractions, "Extraction.IsActive",
                new ComparisonValidator<DmsXtranTachoProcessingBlock, bool>(ComparisonOperator.Equal, true), results);
        }

        #region Static

        #region Methods
        static DmsXtranTachoProcessingBlock()
        {
            // The "InputChannel" definition and the ratio and extraction definitions differ in
            // their last flag. The ratio definitions use persisted names that differ from the
            // property names.
            var properties = new System.Collections.ObjectModel.Collection<IPropertyDefinition<DmsXtranTachoProcessingBlock>>
                                 {
                                     new ObjectDefinition<DmsXtranTachoProcessingBlock, DmsXtranTachoInputChannel>("InputChannel", p => p.InputChannel, (p, c) => p.InputChannel = c, false),
                                     new ObjectDefinition<DmsXtranTachoProcessingBlock, int>("GearRatioMultiplier", p => p.TachoRatioMultiplier, (p, m) => p.TachoRatioMultiplier = m, true),
                                     new ObjectDefinition<DmsXtranTachoProcessingBlock, int>("GearRatioDivider", p => p.TachoRatioDivider, (p, d) => p.TachoRatioDivider = d, true),
									 new ObjectDefinition<DmsXtranTachoProcessingBlock, DmsXtranSpeedExtraction>("Extraction", p => p.Extraction, (p, e) => p.Extraction = e, true)
                                 };

            // The factory lambda lets loading create blocks through the internal Guid constructor.
            // The base definition is chained in so the inherited properties are persisted as well.
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranTachoProcessingBlock>("DmsXtranTachoProcessingBlock", properties, id => 
                    new DmsXtranTachoProcessingBlock(id), DmsXtranProcessingBlock.PersistanceDefinition);
        }   
        #endregion

        #endregion
    }
}
