/*
 * Describes a configuration node for one processing block, built from one dynamic input channel,
 * an optional speed reference and two child paths (main and secondary). The paths supply the
 * block's extractions, waveform and sampling settings. A static constructor registers the four
 * persisted properties and the element definition, which every instance returns. Entity lookup,
 * child listing, cloning and validation go through the two paths. The input channel and speed
 * reference are separate fields: reference removal clears them, and cloning copies them only under
 * some conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranAabProcessingBlock : DmsXtranProcessingBlock
    {
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Assigned once in the static constructor; ElementDefinition returns this same object for
        /// every instance.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranAabProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Plain fields rather than GetValue storage, because RemoveReference passes them by ref
        /// and CopyFrom writes them directly.
        /// </summary>
        private DmsXtranDynamicInputChannel _inputChannel;
        private DmsXtranScalarDataEntity _speedReference;

        /// <summary>
        /// Reads straight through SecondaryPath, so it needs a non-null secondary path, unlike
        /// Extractions, which tolerates a missing one.
        /// </summary>
        public DmsXtranWaveformDataEntity Waveform
        {
            get
            {
                return SecondaryPath.Waveform;
            }
        }

        public DmsSamplingSettings SamplingSettings
        {
            get
            {
                return SecondaryPath.Sampling;
            }
        }

        public DmsXtranDynamicInputChannel InputChannel
        {
            get
            {
                return _inputChannel;
            }
            set
            {
                _inputChannel = value;
            }
        }

        /// <summary>
        /// Follows speed reference, then its processing block, then that block's input channel; any
        /// null link, or a channel that is not a tacho channel, gives null.
        /// </summary>
        public IDmsRealTimeNetworkTachoChannel TachoInputChannel
        {
            get
            {
                return SpeedReference?.ProcessingBlock?.InputChannel as IDmsRealTimeNetworkTachoChannel;
            }
        }

        public DmsXtranScalarDataEntity SpeedReference
        {
            get
            {
                return _speedReference;
            }
            set
            {
                _speedReference = value;
            }
        }

        /// <summary>
        /// Stored through the base GetValue/SetValue mechanism, unlike the two reference fields, so
        /// its value also comes back through the persisted definition below.
        /// </summary>
        public DmsXtranAabProcessingBlockMainPath MainPath
        {
            get
            {
                return GetValue<DmsXtranAabProcessingBlockMainPath>();
            }
            set
            {
                SetValue(value);
            }
        }

        public DmsXtranAabProcessingBlockSecondaryPath SecondaryPath
        {
            get
            {
                return GetValue<DmsXtranAabProcessingBlockSecondaryPath>();
            }
            set
            {
                SetValue(value);
            }
        }

        public IEnumerable<DmsXtranExtraction> Extractions
        {
            get
            {
                // Union removes duplicates, so an extraction present in more than one list is
                // yielded once. A missing path adds no extractions.
                return (MainPath?.Extractions.Cast<DmsXtranExtraction>() ?? Enumerable.Empty<DmsXtranExtraction>()).Union(SecondaryPath?.TimeDomainExtractions ?? Enumerable.Empty<DmsXtranExtraction>()).Union(SecondaryPath?.FrequencyDomainExtractions ?? Enumerable.Empty<DmsXtranExtraction>());
            }
        }

        static DmsXtranAabProcessingBlock()
        {
            // Property names come from nameof, so renaming a property keeps its persisted name in
            // step; the two references are passed false and the two paths true.
            var propertyDefinitions = new IPropertyDefinition<DmsXtranAabProcessingBlock>[]
            {
                new ObjectDefinition<DmsXtranAabProcessingBlock, DmsXtranDynamicInputChannel>(nameof(InputChannel), pb => pb.InputChannel, (pb, inputChannel) => pb.InputChannel = inputChannel, false),
                new ObjectDefinition<DmsXtranAabProcessingBlock, DmsXtranScalarDataEntity>(nameof(SpeedReference), pb => pb.SpeedReference, (pb, speedReference) => pb.SpeedReference = speedReference, false),
                new ObjectDefinition<DmsXtranAabProcessingBlock, DmsXtranAabProcessingBlockMainPath>(nameof(MainPath), pb => pb.MainPath, (pb, mainPath) => pb.MainPath = mainPath, true),
                new ObjectDefinition<DmsXtranAabProcessingBlock, DmsXtranAabProcessingBlockSecondaryPath>(nameof(SecondaryPath), pb => pb.SecondaryPath, (pb, secondaryPath) => pb.SecondaryPath = secondaryPath, true)
            };
            // The factory uses the internal Guid constructor, so a loaded block gets its paths
            // from persisted data instead of the fresh ones the public constructor makes; the base
            // definition is passed for the inherited properties.
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranAabProcessingBlock>("4B9F2403-0806-43DB-B732-FB91C9A85433", propertyDefinitions, id => new DmsXtranAabProcessingBlock(id), DmsXtranProcessingBlock.PersistanceDefinition, null);
        }

        /// <summary>
        /// A newly created block always starts with both paths present; the references stay null
        /// until assigned.
        /// </summary>
        public DmsXtranAabProcessingBlock()
        {
            MainPath = new DmsXtranAabProcessingBlockMainPath();
            SecondaryPath = new DmsXtranAabProcessingBlockSecondaryPath();
        }

        /// <summary>
        /// Leaves both paths unset so that loading can fill them.
        /// </summary>
        internal DmsXtranAabProcessingBlock(Guid id) : base(id) { }

        /// <summary>
        /// Returns the same field as the SpeedReference property, typed as the base interface.
        /// </summary>
        public override ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IScalarDataEntity GetSpeedReference()
        {
            return _speedReference;
        }

        /// <summary>
        /// Only the two paths are searched; the input channel and speed reference are not walked
        /// for entities.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            MainPath.DoIfNotNull(p => p.GetEntities(entities));
            SecondaryPath.DoIfNotNull(p => p.GetEntities(entities));
        }

        /// <summary>
        /// Each reference field is passed by ref so the helper can clear it when it matches
        /// objToRemove, recording changes in modifiedObjects, before the base handles its own
        /// references.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            RemoveReference(ref _inputChannel, objToRemove, modifiedObjects);
            RemoveReference(ref _speedReference, objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
        {
            // Like GetEntities, a missing path adds nothing.
            MainPath?.Extractions.ForEach(e => e.GetBooleanEntities(list, filter));
            // Visits frequency-domain before time-domain extractions, the reverse of the order
            // used by Extractions.
            SecondaryPath?.FrequencyDomainExtractions.ForEach(e => e.GetBooleanEntities(list, filter));
            SecondaryPath?.TimeDomainExtractions.ForEach(e => e.GetBooleanEntities(list, filter));
        }

        /// <summary>
        /// True if the speed reference's tacho channel is the given channel and lives on a
        /// different module than this block, or if the base check says so. Example: the tacho is on
        /// module A, this block is on module B, and the same channel is passed, giving true; if the
        /// tacho were on B, only the base result would count.
        /// </summary>
        public override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel)
        {
            var tachoChannelTemp = TachoInputChannel;
            return tachoChannelTemp != null && !object.Equals(tachoChannelTemp.Module, Module) && object.Equals(tachoChannelTemp, tachoChannel) || base.IsUsedOnRealTimeNetwork(tachoChannel);
        }

        protected override IEnumerable<IDmsXtranProcessedWaveform> BuildProcessedWaveforms()
        {
            // Three waveforms with indexes 0, 1 and 2, the only indexes GetProcessedWaveformName
            // can name without a physical quantity.
            return new[]
               {
                  new DmsXtranProcessedWaveform(this, 0),
                  new DmsXtranProcessedWaveform(this, 1),
                  new DmsXtranProcessedWaveform(this, 2)
               };
        }

        public override string GetProcessedWaveformName(IDmsXtranProcessedWaveform processedWaveform)
        {
            // Without a physical quantity the name comes from the index alone: 0 not integrated, 1
            // integrated once, 2 integrated twice.
            if (processedWaveform.PhysicalQuantity == null)
            {
                switch (processedWaveform.Index)
                {
                    case 0:
                        return ch.AlraBex.Lantaria.Properties.Resources.ProcessedWaveform_NotIntegrated;
                    case 1:
                        return ch.AlraBex.Lantaria.Properties.Resources.ProcessedWaveform_IntegratedOnce;
                    case 2:
                        return ch.AlraBex.Lantaria.Properties.Resources.ProcessedWaveform_IntegratedTwice;
                    default:
                        // Any other index throws, so adding a waveform in BuildProcessedWaveforms
                        // needs a matching case here.
                        throw new NotSupportedException();
                }
            }
            // With a physical quantity, its name is formatted into the resource pattern and the
            // index is ignored.
            return string.Format(ch.AlraBex.Lantaria.Properties.Resources.ProcessedWaveform_Name, processedWaveform.PhysicalQuantity.Name);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base state is copied first; a source of another type then contributes nothing more.
            base.CopyFrom(sourceNode, cloneManager);
            DmsXtranAabProcessingBlock correspondingSourceNode = sourceNode as DmsXtranAabProcessingBlock;
            if (correspondingSourceNode != null)
            {
                // A null path in the source gives a null path here; otherwise the clone manager
                // supplies the copy.
                MainPath = correspondingSourceNode.MainPath != null ? cloneManager.GetClone(correspondingSourceNode.MainPath) : null;
                SecondaryPath = correspondingSourceNode.SecondaryPath != null ? cloneManager.GetClone(correspondingSourceNode.SecondaryPath) : null;

                // When the copy starts from a processing block, the input channel and speed
                // reference fields are not assigned here and keep their current values on this
                // node; otherwise they are cloned like the paths.
                if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock))
                {
                    _inputChannel = correspondingSourceNode._inputChannel != null ? cloneManager.GetClone(correspondingSourceNode._inputChannel) : null;
                    _speedReference = correspondingSourceNode._speedReference != null ? cloneManager.GetClone(correspondingSourceNode._speedReference) : null;
                }
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            // Adds the base children first, then only the paths that are present.
            MainPath.DoIfNotNull(children.Add);
            SecondaryPath.DoIfNotNull(children.Add);
        }

        /// <summary>
        /// This overload ignores the view and skips the base, and adds both paths even when they
        /// are null.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            children.Add(MainPath);
            children.Add(SecondaryPath);
        }

        /// <summary>
        /// Hands the input channel field to the base class for its own input-channel handling.
        /// </summary>
        protected override IDmsInputChannel GetInputChannel()
        {
            return _inputChannel;
        }

        protected override ConfigurationNodeType NodeType
        {
            get { return DmsConfigurationNodeTypeProvider.DmsXtranAabProcessingBlock; }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // A missing input channel blocks saving, while missing paths only block activation.
            ConfigurationValidable.ValidateProperty(this, pb => pb.InputChannel, ValidationResultLevel.SavingError, "23E31FDE-E122-4A59-9DC1-6A3FC60CA145", NotNullValidator<DmsXtranAabProcessingBlock, DmsXtranDynamicInputChannel>.Instance, results);
            ConfigurationValidable.ValidateProperty(this, pb => pb.MainPath, ValidationResultLevel.ActivationError, "0C1203FC-8604-4324-BF6A-297234C61037", NotNullValidator<DmsXtranAabProcessingBlock, DmsXtranAabProcessingBlockMainPath>.Instance, results);
            ConfigurationValidable.ValidateProperty(this, pb => pb.SecondaryPath, ValidationResultLevel.ActivationError, "6E0534EB-F860-4931-B105-B90BC50C7D0B", NotNullValidator<DmsXtranAabProcessingBlock, DmsXtranAabProcessingBlockSecondaryPath>.Instance, results);

            // Uses the same result identifier as the null check but at activation level, for the
            // channel's module relation to this block.
            ConfigurationValidable.ValidateProperty(this, pb => pb.InputChannel, ValidationResultLevel.ActivationError, "23E31FDE-E122-4A59-9DC1-6A3FC60CA145", Singleton<InputChannelModuleValidator<DmsXtranAabProcessingBlock>>.Instance, results);

            if (InputChannel != null)
            {
                // The channel's coupling must be AC; this check runs only when a channel exists.
                ConfigurationValidable.ValidateProperty(this, pb => pb.InputChannel.Coupling, ValidationResultLevel.SavingError, DmsValidationResultMessageProvider.InvalidInputChannelCouplingNotEqualToAc, "23E31FDE-E122-4A59-9DC1-6A3FC60CA145", new ComparisonValidator<DmsXtranAabProcessingBlock, DynamicInputChannelCoupling>(ComparisonOperator.Equal, DynamicInputChannelCoupling.AC), results);

                // A null MainPath is reported above and skips the ISO 2954 check.
                if (MainPath?.Iso2954Compatible == true)
                {
                    // For ISO 2954 compatible main paths, the analog high-pass filter must equal 3
                    // Hz.
                    ConfigurationValidable.ValidateProperty(this, pb => pb.InputChannel.HighPassAnalogFilter, ValidationResultLevel.SavingError, DmsValidationResultMessageProvider.InvalidAnalogHpFilterForIso, "23E31FDE-E122-4A59-9DC1-6A3FC60CA145", new ComparisonValidator<DmsXtranAabProcessingBlock, PhysicalValue>(ComparisonOperator.Equal, new PhysicalValue(3, SystemUnitsProvider.Units.Hertz, true)), results);
                }
            }

            // Speed reference checks run only when one is assigned, since it is optional.
            if (SpeedReference != null)
            {
                // The same-module check is skipped when no DmsModule parent is found in the
                // hardware view.
                var module = GetParent(ConfigurationView.Hardware) as DmsModule;
                if (module != null)
                {
                    ConfigurationValidable.ValidateProperty(this, pb => pb.SpeedReference.ProcessingBlock.Module.Equals(module), ValidationResultLevel.SavingError, DmsValidationResultMessageProvider.SpeedReferenceNotOnSameModule, "37B896D9-A064-4A4D-9944-75CD5FEC7905", new ComparisonValidator<DmsXtranAabProcessingBlock, bool>(ComparisonOperator.Equal, true), results);
                }

                ConfigurationValidable.ValidateProperty(this, pb => pb.SpeedReference.IsActive, ValidationResultLevel.SavingError, DmsValidationResultMessageProvider.SpeedReferenceNotActive, "37B896D9-A064-4A4D-9944-75CD5FEC7905", new ComparisonValidator<DmsXtranAabProcessingBlock, bool>(ComparisonOperator.Equal, true), results);
            }

            // Only a warning: it fires when no extraction is active, including when both paths
            // give none.
            ConfigurationValidable.ValidateProperty(this, p => p.Extractions.Any(e => e.IsActive), ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.ProcessingBlockHasNoActiveExtractions, "66E96512-926D-412F-90BE-8BEEDA8ED1AC", new ComparisonValidator<DmsXtranAabProcessingBlock, bool>(ComparisonOperator.Equal, true),results);
        }
    }
}
