/*
 * Holds the configuration of one processing block: its dynamic input channel, an optional speed
 * reference to a scalar entity on another block, and a main and a secondary path that own its
 * extractions. The static persistence definition maps these four properties for loading and
 * saving, and builds instances through the internal id constructor. Queries for entities, boolean
 * entities, children and extractions pass through to the two paths and skip a missing one. Cloning
 * takes the paths whenever the source is of this type, but takes the channel and speed reference
 * only when the clone was not started from a processing block. Validation reports on presence,
 * coupling, module placement, speed reference activity and whether any extraction is active.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranBbpProcessingBlock : DmsXtranProcessingBlock
    {
       

        /// <summary>
        /// Kept as a plain field rather than through GetValue so that RemoveReference can pass it
        /// by ref and clear it in place.
        /// </summary>
        private DmsXtranDynamicInputChannel _inputChannel;

        public DmsXtranDynamicInputChannel InputChannel
        {
            get { return _inputChannel; }
            set { _inputChannel = value; }
        }

        /// <summary>
        /// A plain field for the same reason as the input channel: RemoveReference clears it by
        /// ref.
        /// </summary>
        private DmsXtranScalarDataEntity _speedReference;

        public IDmsRealTimeNetworkTachoChannel TachoInputChannel
        {
            get
            {
                // Follows the speed reference to the block that owns it and takes that block's
                // input channel. The result is null when there is no speed reference, when its
                // block is not an Xtran block, or when that block's channel is not a tacho
                // channel.
                DmsXtranProcessingBlock xtranProcessingBlock = SpeedReference?.ProcessingBlock as DmsXtranProcessingBlock;
                return xtranProcessingBlock?.InputChannel as IDmsRealTimeNetworkTachoChannel;
            }
        }

        public DmsXtranScalarDataEntity SpeedReference
        {
            get { return _speedReference; }
            set { _speedReference = value; }
        }

        public DmsXtranBbpProcessingBlockMainPath MainPath
        {
            // Unlike the two references above, both paths are stored through the base
            // GetValue/SetValue under their property names.
            get { return GetValue<DmsXtranBbpProcessingBlockMainPath>("MainPath"); }
            set { SetValue(value, "MainPath"); }
        }

        public DmsXtranBbpProcessingBlockSecondaryPath SecondaryPath
        {
            get { return GetValue<DmsXtranBbpProcessingBlockSecondaryPath>("SecondaryPath"); }
            set { SetValue(value, "SecondaryPath"); }
        }

        /// <summary>
        /// The factory calls the id constructor, so a loaded block gets no default paths and relies
        /// on the MainPath and SecondaryPath entries to set them. Properties not listed here are
        /// handled by the base definition that is passed in.
        /// </summary>
        public new static readonly PersistedElementDefinition<DmsXtranBbpProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<DmsXtranBbpProcessingBlock>("DmsXtranBbpProcessingBlock",
                new IPropertyDefinition<DmsXtranBbpProcessingBlock>[]
                {
                    new ObjectDefinition<DmsXtranBbpProcessingBlock, DmsXtranDynamicInputChannel>("InputChannel",
                        processingBlock => processingBlock.InputChannel,
                        (processingBlock, inputChannel) => processingBlock.InputChannel = inputChannel, false),
                    new ObjectDefinition<DmsXtranBbpProcessingBlock, DmsXtranScalarDataEntity>("SpeedReference",
                        processingBlock => processingBlock.SpeedReference,
                        (processingBlock, speedReference) => processingBlock.SpeedReference = speedReference, false),
                    new ObjectDefinition<DmsXtranBbpProcessingBlock, DmsXtranBbpProcessingBlockMainPath>("MainPath",
                        processingBlock => processingBlock.MainPath,
                        (processingBlock, mainPath) => processingBlock.MainPath = mainPath, true),
                    new ObjectDefinition<DmsXtranBbpProcessingBlock, DmsXtranBbpProcessingBlockSecondaryPath>("SecondaryPath",
                        processingBlock => processingBlock.SecondaryPath,
                        (processingBlock, secondaryPath) => processingBlock.SecondaryPath = secondaryPath, true)
                },
                id => new DmsXtranBbpProcessingBlock(id), DmsXtranProcessingBlock.PersistanceDefinition, null);

        protected override ConfigurationNodeType NodeType
        {
            get { return DmsConfigurationNodeTypeProvider.DmsXtranBbpProcessingBlock; }
        }

        public override IScalarDataEntity GetSpeedReference()
        {
            // Returns the field as stored, null when no speed reference is set.
            return _speedReference;
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public IEnumerable<DmsXtranExtraction> Extractions
        {
            get
            {
                // Union drops duplicates, so an extraction reachable through more than one path is
                // listed once. A missing path adds no extractions.
                return (MainPath?.Extractions.Cast<DmsXtranExtraction>() ?? Enumerable.Empty<DmsXtranExtraction>())
                       .Union(SecondaryPath?.TimeDomainExtractions ?? Enumerable.Empty<DmsXtranExtraction>())
                       .Union(SecondaryPath?.FrequencyDomainExtractions ?? Enumerable.Empty<DmsXtranExtraction>());
            }
        }

        public DmsXtranBbpProcessingBlock()
        {
            // A block created in code starts with two empty paths; the id constructor leaves both
            // unset.
            MainPath = new DmsXtranBbpProcessingBlockMainPath();
            SecondaryPath = new DmsXtranBbpProcessingBlockSecondaryPath();
        }

        internal DmsXtranBbpProcessingBlock(System.Guid id) :
            base(id)
        { }

        public override void GetEntities<TEntity>(Dictionary<System.Guid, TEntity> entities)
        {
            // Entities come from the two paths; a missing path is skipped.
            MainPath?.GetEntities(entities);
            SecondaryPath?.GetEntities(entities);
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Each call clears its field when that field refers to objToRemove, before the base
            // clears its own references.
            RemoveReference(ref _inputChannel, objToRemove, modifiedObjects);
            RemoveReference(ref _speedReference, objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list,
                                                                System.Predicate<TBooleanEntity> filter)
        {
            // Like GetEntities, a missing path adds nothing.
            MainPath?.Extractions.ForEach(e => e.GetBooleanEntities(list, filter));
            // Frequency-domain extractions are visited before time-domain ones here, while
            // Extractions lists time before frequency, so the order of items added to list differs
            // from that enumeration.
            SecondaryPath?.FrequencyDomainExtractions.ForEach(e => e.GetBooleanEntities(list, filter));
            SecondaryPath?.TimeDomainExtractions.ForEach(e => e.GetBooleanEntities(list, filter));
        }

        public override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel)
        {
            IDmsRealTimeNetworkTachoChannel inputChannel = TachoInputChannel;
            // The first clause applies only when the speed reference leads to a tacho channel on
            // another module. For example, if the tacho channel sits on module B, this block on
            // module A, and tachoChannel is that same channel, the result is true. If the channel
            // sat on module A, the base decides alone.
            return (inputChannel != null && !object.Equals(inputChannel.Module, Module) && object.Equals(inputChannel, tachoChannel))
                   || base.IsUsedOnRealTimeNetwork(tachoChannel);
        }

        protected override IEnumerable<IDmsXtranProcessedWaveform> BuildProcessedWaveforms()
        {
            // This block produces exactly one processed waveform, at index 0.
            return new[] { new DmsXtranProcessedWaveform(this, 0) };
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var originNode = sourceNode as DmsXtranBbpProcessingBlock;
            // A source of another type contributes only what the base copied.
            if (originNode == null)
                return;

            MainPath = originNode.MainPath != null ? cloneManager.GetClone(originNode.MainPath) : null;
            SecondaryPath = originNode.SecondaryPath != null ? cloneManager.GetClone(originNode.SecondaryPath) : null;

            // When the clone was started from a processing block, the input channel and speed
            // reference are not taken from the source, and this block keeps its current values for
            // them.
            if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock))
            {
                _inputChannel = originNode._inputChannel != null ? cloneManager.GetClone(originNode._inputChannel) : null;
                _speedReference = originNode._speedReference != null ? cloneManager.GetClone(originNode._speedReference) : null;
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            MainPath.DoIfNotNull(children.Add);
            SecondaryPath.DoIfNotNull(children.Add);
        }

        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            // This overload ignores the view and does not add the base's children, so it yields
            // only the paths that are set.
            MainPath.DoIfNotNull(children.Add);
            SecondaryPath.DoIfNotNull(children.Add);
        }

        protected override IDmsInputChannel GetInputChannel()
        {
            // The base reads the input channel through this override.
            return _inputChannel;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // A missing input channel blocks activation, while missing paths only produce
            // information results.
            this.ValidateProperty(pb => pb.InputChannel, ValidationResultLevel.ActivationError, nameof(InputChannel), Singleton<NotNullValidator<DmsXtranBbpProcessingBlock, DmsXtranDynamicInputChannel>>.Instance, results);

            this.ValidateProperty(pb => pb.MainPath, ValidationResultLevel.Information, nameof(MainPath), Singleton<NotNullValidator<DmsXtranBbpProcessingBlock, DmsXtranBbpProcessingBlockMainPath>>.Instance, results);
            this.ValidateProperty(pb => pb.SecondaryPath, ValidationResultLevel.Information, nameof(SecondaryPath), Singleton<NotNullValidator<DmsXtranBbpProcessingBlock, DmsXtranBbpProcessingBlockSecondaryPath>>.Instance, results);
            this.ValidateProperty<DmsXtranBbpProcessingBlock, DmsXtranInputChannel>(pb => pb.InputChannel, ValidationResultLevel.Information, nameof(InputChannel), Singleton<InputChannelModuleValidator<DmsXtranBbpProcessingBlock>>.Instance, results);

            // The guard is needed because the coupling lambda dereferences InputChannel; without a
            // channel only the not-null check above reports.
            if (InputChannel != null)
            {
                // Any coupling other than AC is an activation error.
                this.ValidateProperty(pb => pb.InputChannel.Coupling,
                                      ValidationResultLevel.ActivationError,
                                      DmsValidationResultMessageProvider.InvalidInputChannelCouplingNotEqualToAc,
                                      nameof(InputChannel),
                                      new ComparisonValidator<DmsXtranBbpProcessingBlock, DynamicInputChannelCoupling>(
                                          ComparisonOperator.Equal, DynamicInputChannelCoupling.AC),
                                      results);
            }

            // Both speed reference checks dereference SpeedReference, so they run only when one is
            // set.
            if (SpeedReference != null)
            {
                var module = GetParent(ConfigurationView.Hardware) as DmsModule;
                // The module check runs only when the block's parent in the hardware view is a
                // DmsModule; otherwise only the activity check applies.
                if (module != null)
                {
                    this.ValidateProperty(pb => pb.SpeedReference.ProcessingBlock.Module.Equals(module), ValidationResultLevel.ActivationError,
                                          DmsValidationResultMessageProvider.SpeedReferenceNotOnSameModule,
                                          nameof(SpeedReference),
                                          new ComparisonValidator<DmsXtranBbpProcessingBlock, bool>(ComparisonOperator.Equal, true),
                                          results);
                }

                this.ValidateProperty(pb => pb.SpeedReference.IsActive, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.SpeedReferenceNotActive,
                                      nameof(SpeedReference),
                                      new ComparisonValidator<DmsXtranBbpProcessingBlock, bool>(ComparisonOperator.Equal, true), results);
            }

            // Extractions is empty when both paths are missing, so Any returns false and this
            // warning is also raised in that case.
            this.ValidateProperty(p => p.Extractions.Any(e => e.IsActive), ValidationResultLevel.Warning,
                                  LantariaValidationResultMessageProvider.ProcessingBlockHasNoActiveExtractions,
                                  nameof(Extractions),
                                  new ComparisonValidator<DmsXtranBbpProcessingBlock, bool>(ComparisonOperator.Equal, true),
                                  results);
        }
    }
}
