/*
 * Defines the abstract monitoring section for a hydro device processing block, which holds a
 * waveform, a direct waveform, sampling settings and a list of static data entities, and derives
 * its speed reference from the device's tacho channels. A static constructor registers a
 * persistence definition for the sampling, waveform and direct waveform properties, chained to the
 * base section's definition. The parameterless constructor fills those properties with new
 * objects, while the id constructor does not. Setting DirectWaveform goes through
 * HandleAfterNewValueSet, which swaps the old entity for the new one in DataEntities.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Vm600;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global
{
    public abstract class Mpc4g2HydroDeviceProcessingBlockMonitoringSection :
        Mpc4g2StaticDataEntityMonitoringConfigurationSection,
        IMpc4g2DirectWaveformDataEntityOwner,
        IMpc4g2DataEntityDomainOwner,
        ISamplingSettingsOwner,
        IMpc4g2SpeedReferenceOwner,
        ISpeedReferenceOwner
    {
        #region Class Members

        /// <summary>
        /// Built once in the static constructor; ElementDefinition returns it for every instance of
        /// every derived class.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2HydroDeviceProcessingBlockMonitoringSection> PersistanceDefinition;

        #endregion

        #region Properties

        public abstract int PointCount { get; }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public IWaveformDataEntity Waveform
        {
            get { return GetValue<IWaveformDataEntity>(); }
            private set { SetValue(value); }
        }

        public Mpc4g2DirectWaveformDataEntity DirectWaveform
        {
            get { return GetValue<Mpc4g2DirectWaveformDataEntity>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Null when StaticDataEntities is null; otherwise a lazy filter that keeps only the items
        /// that are IDomainStaticDataEntity.
        /// </summary>
        public IEnumerable<IDomainStaticDataEntity> DomainStaticDataEntities
        {
            get { return StaticDataEntities?.OfType<IDomainStaticDataEntity>(); }
        }

        public IEnumerable<DataEntityDomain> Domains
        {            
            // Always empty, so callers enumerating domains of this section see none.
            get { return Enumerable.Empty<DataEntityDomain>(); }
        }

        public Mpc4g2SamplingSettings Sampling
        {
            get { return GetValue<Mpc4g2SamplingSettings>(); }
            set { SetValue(value); }
        }

        #endregion

        #region Class Constructors

        static Mpc4g2HydroDeviceProcessingBlockMonitoringSection()
        {
            #region Initialization of the Persistance Definition

            #region Properties Definition

            // Each entry pairs a property name with a getter and a setter lambda; the Waveform
            // lambda can use the private setter because it is declared inside this class.
            ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2HydroDeviceProcessingBlockMonitoringSection>[] propertiesDefinition =
            {
                new ObjectDefinition<Mpc4g2HydroDeviceProcessingBlockMonitoringSection, Mpc4g2SamplingSettings>(nameof(Sampling), pb => pb.Sampling, (pb, samplingSettings) => pb.Sampling = samplingSettings, true),
                new ObjectDefinition<Mpc4g2HydroDeviceProcessingBlockMonitoringSection, IWaveformDataEntity>(nameof(Waveform), pb => pb.Waveform, (pb, waveform) => pb.Waveform = waveform, true),
                new ObjectDefinition<Mpc4g2HydroDeviceProcessingBlockMonitoringSection, Mpc4g2DirectWaveformDataEntity>(nameof(DirectWaveform), pb => pb.DirectWaveform, (pb, directWaveform) => pb.DirectWaveform = directWaveform, true)
            };

            #endregion

            const string hydroDeviceProcessingBlockMonitoringDataEntityType = @"VM600_Hydro_ProcessingBlock";

            #region Definition

            // Passing the parent section's definition as the last argument links this type's
            // persisted properties to those of
            // Mpc4g2StaticDataEntityMonitoringConfigurationSection.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2HydroDeviceProcessingBlockMonitoringSection>(hydroDeviceProcessingBlockMonitoringDataEntityType, propertiesDefinition, Mpc4g2StaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);

            #endregion

            #endregion
        }

        #endregion

        #region Instance Constructor / Destructor

        protected Mpc4g2HydroDeviceProcessingBlockMonitoringSection()
        {
            // Only this constructor gives a new section its default content; the id overload does
            // not call Initialize, so these properties stay unset by this class until their
            // setters run.
            Initialize();
        }

        protected Mpc4g2HydroDeviceProcessingBlockMonitoringSection(Guid id)
            : base(id)
        { }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Always throws NotSupportedException, whatever the domain, so outputType is never
        /// assigned.
        /// </summary>
        public bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds only DirectWaveform to the dictionary, through the inherited helper
        /// AddEntityToDictionary.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            AddEntityToDictionary(entities, DirectWaveform);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// The base handler runs first; then, for DirectWaveform only, the previous entity is
        /// removed from DataEntities and the new one added, so replacing the direct waveform never
        /// leaves the old one there. A null on either side skips its step because the pattern match
        /// fails.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            #region DirectWaveform

            if (propertyName == nameof(DirectWaveform))
            {
                if (previousValue is Mpc4g2DirectWaveformDataEntity previousDirectWaveform)
                    DataEntities.RemoveItem(previousDirectWaveform);

                if (newValue is Mpc4g2DirectWaveformDataEntity directWaveform)
                    DataEntities.AddItem(directWaveform);
            }

            #endregion
        }

        #endregion

        #region LantariaObject Implementation

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // The direct waveform is the only child reported, and only when it is not null.
            DirectWaveform.DoIfNotNull(children.Add);
        }

        #endregion

        #region Helper Methods

        private void Initialize()
        {
            // IsAutoNaming is turned on for the new waveform entity.
            Waveform = new Mpc4g2WaveformDataEntity { IsAutoNaming = true };
            DirectWaveform = new Mpc4g2DirectWaveformDataEntity();
            // Sampling starts in SamplingMode.Automatic, with 20000f as the second constructor
            // argument.
            Sampling = new Mpc4g2SamplingSettings(SamplingMode.Automatic, 20000f);
            StaticDataEntities = new LantariaObservableCollection<IDataEntity>();
        }

        #endregion

        ISamplingSettings ISamplingSettingsOwner.Sampling => Sampling;

        /// <summary>
        /// Uses an as-cast, so this returns null when Waveform holds some other IWaveformDataEntity
        /// implementation.
        /// </summary>
        Mpc4g2WaveformDataEntity IMpc4g2WaveformDataEntityOwner.Waveform => Waveform as Mpc4g2WaveformDataEntity;

        /// <summary>
        /// Not stored: every read runs GetSpeedReference again against the current device channels.
        /// </summary>
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks.ReferenceSpeed))]
        public IMpc4g2ScalarDataEntity SpeedReference => GetSpeedReference();

        #region Speed Reference

        /// <summary>
        /// Resolves the tacho input channel behind the current SpeedReference through
        /// Vm600HydroHelper.
        /// </summary>
        public ITachoInputChannel GetSourceTachoInputChannel()
        {
            return Vm600HydroHelper.GetSourceTachoInputChannel(SpeedReference);
        }

        /// <summary>
        /// Walks from the machinery speed reference to its source tacho input channel, finds the
        /// first active Mpc4g2TachoChannel whose input resolves to that same source, then takes
        /// that channel's speed processing block and its speed protection. Any missing link along
        /// the way returns null.
        /// </summary>
        private Mpc4g2ScalarDomainDataEntity GetSpeedReference()
        {
            var machinerySpeedReferenceScalarDataEntity = Vm600HydroHelper.GetMachinerySpeedReference(ProcessingBlock);
            if (machinerySpeedReferenceScalarDataEntity == null)
                return null;

            var machinerySpeedReferenceSourceTachoInputChannel =
                Vm600HydroHelper.GetSourceTachoInputChannel(machinerySpeedReferenceScalarDataEntity);

            var tachoChannel = ProcessingBlock.Device.Channels.ActiveElements.OfType<Mpc4g2TachoChannel>()
                .FirstOrDefault(channel => 
                    Vm600HydroHelper.GetSourceTachoInputChannel(channel.InputChannel) == machinerySpeedReferenceSourceTachoInputChannel);

            if (tachoChannel == null)
                return null;

            var pb = tachoChannel.SpeedProcessingBlock;
            if (pb == null)
                return null;
            var protection = pb.SpeedProtection;
            if (protection == null)
                return null;

            // Picks the first gear ratio whose multiplier equals its divider, a one-to-one ratio
            // such as 3/3; a ratio of 2/1 is skipped, and if none matches the result is null.
            var gearRatio = protection.GearRatios.FirstOrDefault(ratio => ratio.TachoRatioMultiplier == ratio.TachoRatioDivider);
            return gearRatio?.SpeedDataEntity;
        }

        #endregion
    }
}
