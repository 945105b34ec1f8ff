using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition;

using ch.AlraBex.Lantaria.Properties;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public abstract class DmsXtranProcessingBlock : DmsProcessingBlock, IAlarmStateEntityOwner
    {

        #region Fields
        private IEnumerable<IDmsXtranProcessedWaveform> _processedWaveforms;
        private DmsXtranModule _module;
        #endregion

        #region Static properties

        public static readonly PersistedElementDefinition<DmsXtranProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Allowed integration counts, from none to double integration.
        /// </summary>
        public static readonly int[] SupportedIntegrationCount = new[] { 0, 1, 2 };
        #endregion

        #region Abstract methods

        protected abstract IDmsInputChannel GetInputChannel();

        protected abstract IEnumerable<IDmsXtranProcessedWaveform> BuildProcessedWaveforms();
        #endregion

        #region Properties

        public override IConfigurationNode Parent
        {
            get
            {
                return Module;
            }
            set
            {
                // Throws InvalidCastException if the parent is not a DmsXtranModule; null is
                // accepted and clears the module.
                Module = (DmsXtranModule)value;
            }
        }

        public DmsXtranModule Module
        {
            get
            {
                return _module;
            }
            internal set
            {
                _module = value;
            }
        }

        public override IDmsInputChannel InputChannel
        {
            get
            {
                return GetInputChannel();
            }
        }

        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// List of processed waveforms implemented by this processing block
        /// </summary>
        public IEnumerable<IDmsXtranProcessedWaveform> ProcessedWaveforms
        {
            get
            {
                if (_processedWaveforms == null)
                {
                    // Built once on first access and cached, so every caller sees the same
                    // waveform instances; the validator's Contains check and the analog output
                    // AcInput references rely on that identity.
                    _processedWaveforms = this.BuildProcessedWaveforms();
                }
                return _processedWaveforms;
            }
        }

        public override ActivationState ActivationState
        {
            // A disabled block, or one whose input channel or module is not active, yields the
            // combined state from DetermineActivationState.
            get { return ConfigurationNode.DetermineActivationState(IsDisabled, InputChannel, Parent); }
        }
        #endregion

        protected DmsXtranProcessingBlock()
            : base()
        {
            // Only the parameterless constructor adds the alarm state entity; the id constructor
            // used when loading persisted blocks does not.
            this.CreateStateEntities();
        }

        protected DmsXtranProcessingBlock(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Avoids stack overflow caused by circular references between parents and children
        /// </summary>
        /// <param name="parents"></param>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // Only the stored module is added, never walking back down into children, so parent
            // collection cannot recurse indefinitely.
            base.GetParents(parents);

            if (_module != null)
            {
                parents.Add(_module);
            }
        }

        protected override T GetModule<T>()
        {
            return _module as T;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Errors when more than one distinct active waveform of this block is routed to AC
            // analog outputs; inactive waveforms and outputs with no AcInput are ignored.
            this.ValidateProperty(
                p => p.Module.AnalogOutputs.Where(o => o.OutputType == DmsXtranAnalogOutputType.Ac).Select(o => o.AcInput).Where(
                pw => pw != null && pw.IsActive && this.ProcessedWaveforms.Contains(pw)).Distinct(),
                ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.MultipleUsageOfProcessedWaveforms,
                "Module.AnalogOutputs.OutputType|Module.AnalogOutputs.AcInput",
                new CountValidator<DmsXtranProcessingBlock, IDmsXtranProcessedWaveform>(ComparisonOperator.Greater, 1),
                results);
        }

        /// <summary>
        /// Gets the name for the specified processed waveform
        /// </summary>
        /// <param name="waveform"></param>
        /// <returns></returns>
        public virtual string GetProcessedWaveformName(IDmsXtranProcessedWaveform waveform)
        {
            return Properties.Resources.ProcessedWaveform_NotIntegrated;
        }        

        /// <summary>
        /// Gets the channel id of the current input
        /// </summary>
        /// <returns></returns>
        public virtual int GetChannelId()
        {
            // The channel id is narrowed to a byte, so values above 255 wrap; for example 300
            // becomes 44.
            return (byte)XtranDeviceReference.GetChannelId(InputChannel);
        }


        /// <summary>
        /// Determines if this instance is used in configured alarms situatioun on RealTime network
        /// </summary>
        /// <param name="tachoChannel"></param>
        /// <returns></returns>
        public virtual bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel)
        {
            //  Adaptive monitoring may use the tacho processing block which is sent via real time network so we need to
            //  keep that channel.
            return (from pb in (
                        from a in (from pb in GetEntities<DmsXtranDataEntity>().Values where pb.IsActive select pb).SelectMany(pb => pb.Alarms).OfType<DmsXtranFixedLimitsAlarmBase>()
                        where a.IsActive && a.AdaptiveMonitoringInput != null select a.AdaptiveMonitoringInput.DataEntity.ProcessingBlock
                        ).OfType<DmsXtranTachoProcessingBlock>()
                    where pb.InputChannel == tachoChannel
                    select pb
                    ).FirstOrDefault() != null;
        }

        /// <summary>
        /// Determines if the specified scalar component is used in adaptive monitoring
        ///  in configured alarms on RealTime network
        /// </summary>
        /// <param name="scalarComponent"></param>
        /// <returns></returns>
        public virtual bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // True only when an active fixed-limit alarm on an active data entity uses this exact
            // scalar component as its adaptive monitoring input; the comparison is by reference.
            return (from a in (from pb in GetEntities<DmsXtranDataEntity>().Values where pb.IsActive select pb).SelectMany(pb => pb.Alarms).OfType<DmsXtranFixedLimitsAlarmBase>()
                    where a.IsActive && a.AdaptiveMonitoringInput == scalarComponent select a).FirstOrDefault() != null;
        }

        /// <summary>
        /// Gets the alarm state entity owners
        /// (data entities and processing blocks)
        /// </summary>
        /// <remarks>
        /// By default, alarms only works on data entities (never on processing blocks)
        /// </remarks>
        public virtual IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            // The list is materialised so later changes to the entity tree do not alter the result
            // already returned.
            return this.GetEntities<IStaticDataEntity>().Values.OfType<IAlarmStateEntityOwner>().Select(
                e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).ToList();
        }

        /// <summary>
        /// Gets the source alarms (alarms associated with static data entities of this processing block)
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<IAlarm> GetSourceAlarms()
        {
            return this.GetEntities<IStaticDataEntity>().Values.SelectMany(e => e.Alarms).ToList();
        }

        private void CreateStateEntities()
        {
            this.StateEntities.Add(new LantariaAlarmStateEntity());
        }

        #region Static

        #region Methods
        static DmsXtranProcessingBlock()
        {
            // This level adds no persisted properties of its own and only chains to the
            // DmsProcessingBlock definition.
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranProcessingBlock>("DmsXtranProcessingBlock", new System.Collections.ObjectModel.Collection<IPropertyDefinition<DmsXtranProcessingBlock>>(),
                DmsProcessingBlock.PersistanceDefinition);
        }
        #endregion

        #endregion
    }
}
