using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
public partial class DmsXtranPhasorDataEntity : DmsXtranStaticDataEntity, IDmsPhasorDataEntity
{
    #region CTors

        public DmsXtranPhasorDataEntity()
        {
            Initialize();
        }

        internal DmsXtranPhasorDataEntity(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion

    #region Fields

        private IDmsScalarComponent _amplitudeScalarComponent;
        private IDmsScalarComponent _phaseScalarComponent;
        private IDmsScalarComponent _frequencyScalarComponent;

        /// <summary>
        /// These ids are fixed, so each scalar component keeps the same identity across every
        /// instance and every save/load cycle. Changing one would break any reference that was
        /// stored against the old id.
        /// </summary>
        private static readonly Guid _amplitudeGuid  = new Guid("e52fe461-9275-4a28-9e18-eb93cdcf95a1");
        private static readonly Guid _phaseGuid      = new Guid("02190640-e270-4289-9431-4c67d29f2fea");
        private static readonly Guid _frequencyGuid  = new Guid("ab564bd8-3c85-4994-b339-abde9713007b");

        #endregion

    #region Properties

        #region IDmsEntity Members
        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranPhasorDataEntity;

        /// <summary>
        /// The amplitude output is treated as the primary output. -1 stands for "no output" while
        /// the entity has no owner, the same sentinel the Extract*OutputNumber helpers return.
        /// </summary>
        protected override int PrimaryOutputNumber => EntityOwner?.AmplitudeOutputNumber ?? -1;

        #region IDataEntity Members

        public override DataType DataType => DataType.Phasor;
        #endregion
        #endregion

        #region IConfigurationNode Members

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region IStateEntitiesOwner

        /// <summary>
        /// Union removes duplicates, so a boolean entity found in more than one component list is
        /// reported only once. The result is amplitude, then frequency, then phase, with no alarm
        /// entities included. GetBooleanEntities, by contrast, also adds the alarms' own entities.
        /// </summary>
        public override IEnumerable<IBooleanEntity> BooleanEntities =>
            _amplitudeBooleanEntities.Union(_frequencyBooleanEntities).Union(_phaseBooleanEntities);

        #endregion

        #region IRealTimeTrendDataEnabled

        public bool AmplitudeRealTimeNetworkBroadcastEnabled => IsUsedOnRealTimeNetwork(_amplitudeScalarComponent);

        #endregion

        #region IRealTimePhaseDataEnabled

        public bool PhaseRealTimeNetworkBroadcastEnabled => IsUsedOnRealTimeNetwork(_phaseScalarComponent);

        #endregion

        #region IRealTimeFrequencyDataEnabled

        public bool FrequencyRealTimeNetworkBroadcastEnabled => IsUsedOnRealTimeNetwork(_frequencyScalarComponent);

        #endregion

        #region IAlarmsOwner

        public DmsXtranAmplitudeFixedLimitsAlarm AmplitudeFixedLimitsAlarm
        {
            get => GetValue<DmsXtranAmplitudeFixedLimitsAlarm>(PropertyKeyAmplitudeFixedLimitsAlarm);
            set => SetValue(value, PropertyKeyAmplitudeFixedLimitsAlarm);
        }

        public DmsXtranPhaseFixedLimitsAlarm PhaseFixedLimitsAlarm
        {
            get => GetValue<DmsXtranPhaseFixedLimitsAlarm>(PropertyKeyPhaseFixedLimitsAlarm);
            set => SetValue(value, PropertyKeyPhaseFixedLimitsAlarm);
        }

        public DmsXtranFrequencyFixedLimitsAlarm FrequencyFixedLimitsAlarm
        {
            get => GetValue<DmsXtranFrequencyFixedLimitsAlarm>(PropertyKeyFrequencyFixedLimitsAlarm);
            set => SetValue(value, PropertyKeyFrequencyFixedLimitsAlarm);
        }

        /// <summary>
        /// Starts from the base class's alarms and appends the fixed-limit alarms that are set, in
        /// amplitude, phase, frequency order.
        /// </summary>
        public override IEnumerable<IAlarm> SpecificAlarms
        {
            get
            {
                var values = new List<IAlarm>(base.SpecificAlarms);

                AmplitudeFixedLimitsAlarm?.DoIfNotNull(values.Add);
                PhaseFixedLimitsAlarm?.DoIfNotNull(values.Add);
                FrequencyFixedLimitsAlarm?.DoIfNotNull(values.Add);

                return values;
            }
        }

        #endregion

        #region IPhasorDataEntity

        #region Phase

        /// <summary>
        /// Each phase and frequency range or quantity is null while the entity has no owner. When
        /// there is an owner, it is looked up for that component's own output number.
        /// </summary>
        public PhysicalQuantity PhasePhysicalQuantity => EntityOwner?.GetPhysicalQuantity(EntityOwner.PhaseOutputNumber);

        /// <summary>
        /// The preferred rectifier is read from the owner's measured-data rectifier for the phase
        /// output, so PhasePreferredRectifier and PhaseMeasuredDataRectifier always return the same
        /// value here.
        /// </summary>
        public Rectifier PhasePreferredRectifier => EntityOwner?.GetMeasuredDataRectifier(EntityOwner.PhaseOutputNumber);

        public Rectifier PhaseMeasuredDataRectifier => EntityOwner?.GetMeasuredDataRectifier(EntityOwner.PhaseOutputNumber);

        public PhysicalValue PhaseMaxFullDisplayValue => EntityOwner?.GetDefaultMaxFullDisplayValue(EntityOwner.PhaseOutputNumber);

        public PhysicalValue PhaseMinFullDisplayValue => EntityOwner?.GetDefaultMinFullDisplayValue(EntityOwner.PhaseOutputNumber);

        #endregion

        #region IVectorDataEntity

        public PhysicalValue XMaxFullDisplayValue => MaxFullDisplayValue;

        /// <summary>
        /// The X axis is shown symmetric about zero, using the amplitude range mirrored. For
        /// example, a MaxFullDisplayValue of 10 gives an X range of -10 to 10. A null maximum
        /// leaves the minimum null as well, rather than negating a missing value.
        /// </summary>
        public PhysicalValue XMinFullDisplayValue => MaxFullDisplayValue != null ? MaxFullDisplayValue * -1f : null;

        public PhysicalValue YMaxFullDisplayValue => MaxFullDisplayValue;

        /// <summary>
        /// The Y axis uses the same mirrored range as X, so both axes of the vector plot share one
        /// scale.
        /// </summary>
        public PhysicalValue YMinFullDisplayValue => MaxFullDisplayValue != null ? MaxFullDisplayValue * -1f : null;

        #endregion

        #region IFrequencyLineDataEntity

        public PhysicalQuantity FrequencyPhysicalQuantity => EntityOwner?.GetPhysicalQuantity(EntityOwner.FrequencyOutputNumber);

        public PhysicalValue FrequencyMaxFullDisplayValue => EntityOwner?.GetDefaultMaxFullDisplayValue(EntityOwner.FrequencyOutputNumber);

        public PhysicalValue FrequencyMinFullDisplayValue => EntityOwner?.GetDefaultMinFullDisplayValue(EntityOwner.FrequencyOutputNumber);

        #endregion

        #endregion

        #region IDmsScalarComponentsHolder

        public override IEnumerable<IDmsScalarComponent> ScalarComponents =>
            new[] {_amplitudeScalarComponent, _phaseScalarComponent, _frequencyScalarComponent};

        public override IDmsScalarComponent AmplitudeScalarComponent => _amplitudeScalarComponent;

        public IDmsScalarComponent PhaseScalarComponent => _phaseScalarComponent;

        public IDmsScalarComponent FrequencyScalarComponent => _frequencyScalarComponent;

        public override int[] UsedOutputNumbers
        {
            get
            {
                // Without an owner there are no outputs to claim, so an empty array is returned
                // rather than null. With an owner the order is amplitude, phase, frequency.
                return EntityOwner != null
                    ? new[] {EntityOwner.AmplitudeOutputNumber, EntityOwner.PhaseOutputNumber, EntityOwner.FrequencyOutputNumber}
                    : new int[0];
            }
        }

        #endregion

    #endregion

    #region Methods

        /// <summary>
        /// Alarms are child configuration nodes with their own ids, so they are renewed together
        /// with the entity. This keeps a copied entity from sharing alarm ids with its original.
        /// </summary>
        public override void RenewIds()
        {
            base.RenewIds();

            AmplitudeFixedLimitsAlarm?.DoIfNotNull(a => a.RenewIds());
            PhaseFixedLimitsAlarm?.DoIfNotNull(a => a.RenewIds());
            FrequencyFixedLimitsAlarm?.DoIfNotNull(a => a.RenewIds());
        }

        /// <summary>
        /// Fills the list with each component's validity flags, each followed by that component's
        /// alarm entities, in amplitude, frequency, phase order. A null filter lets every entity
        /// through. Entries are appended, so whatever the caller already put in the list is kept.
        /// </summary>
        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list,
                                                                Predicate<TBooleanEntity> filter)
        {
            list.AddRange(_amplitudeBooleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));

            AmplitudeFixedLimitsAlarm?.GetBooleanEntities(list, filter);

            list.AddRange(_frequencyBooleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));

            FrequencyFixedLimitsAlarm?.GetBooleanEntities(list, filter);

            list.AddRange(_phaseBooleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));

            PhaseFixedLimitsAlarm?.GetBooleanEntities(list, filter);
        }

        /// <summary>
        /// The base class copies the shared properties first. The alarms are then taken from the
        /// clone manager and not assigned directly, so the copy gets its own alarm nodes and never
        /// shares them with the source. An alarm that is absent on the source is cleared on the
        /// target as well.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var entity = sourceNode as DmsXtranPhasorDataEntity;
            // A source of any other node type leaves the three alarm properties untouched.
            if (entity != null)
            {
                AmplitudeFixedLimitsAlarm = entity.AmplitudeFixedLimitsAlarm != null
                    ? cloneManager.GetClone<DmsXtranAmplitudeFixedLimitsAlarm>(entity.AmplitudeFixedLimitsAlarm)
                    : null;
                PhaseFixedLimitsAlarm = entity.PhaseFixedLimitsAlarm != null
                    ? cloneManager.GetClone<DmsXtranPhaseFixedLimitsAlarm>(entity.PhaseFixedLimitsAlarm)
                    : null;
                FrequencyFixedLimitsAlarm = entity.FrequencyFixedLimitsAlarm != null
                    ? cloneManager.GetClone<DmsXtranFrequencyFixedLimitsAlarm>(entity.FrequencyFixedLimitsAlarm)
                    : null;
            }
        }

        /// <summary>
        /// Only the alarms that are present are added as children, after the base class's children.
        /// Null alarms are skipped.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            AmplitudeFixedLimitsAlarm?.DoIfNotNull(children.Add);
            PhaseFixedLimitsAlarm?.DoIfNotNull(children.Add);
            FrequencyFixedLimitsAlarm?.DoIfNotNull(children.Add);
        }

        #region Initialization

        private readonly List<IBooleanEntity> _amplitudeBooleanEntities = new List<IBooleanEntity>();
        /// <summary>
        /// Initialize() is called from the constructors and reads these three lists, so they must
        /// be initialized in their declarations. C# runs field initializers before any constructor
        /// body, which guarantees that here; moving the allocation into Initialize or a later step
        /// would leave the lists null when InitializeBooleanEntities fills them.
        /// </summary>
        private readonly List<IBooleanEntity> _frequencyBooleanEntities = new List<IBooleanEntity>();
        private readonly List<IBooleanEntity> _phaseBooleanEntities = new List<IBooleanEntity>();

        private void Initialize()
        {
            // The second argument gives the component's position, 0, 1 and 2. It follows the same
            // amplitude, phase, frequency order used by ScalarComponents and UsedOutputNumbers.
            _amplitudeScalarComponent = new DmsXtranScalarComponent(this,
                                                            0,
                                                            ExtractAmplitudeOutputNumber,
                                                            _amplitudeGuid,
                                                            ScalarComponentDimension.Amplitude);
            _phaseScalarComponent = new DmsXtranScalarComponent(this,
                                                        1,
                                                        ExtractPhaseOutputNumber,
                                                        _phaseGuid,
                                                        ScalarComponentDimension.Phase);
            _frequencyScalarComponent = new DmsXtranScalarComponent(this,
                                                            2,
                                                            ExtractFrequencyOutputNumber,
                                                            _frequencyGuid,
                                                            ScalarComponentDimension.Frequency);
            InitializeBooleanEntities();
        }

        /// <summary>
        /// All three helpers return -1 while the entity has no owner, matching PrimaryOutputNumber.
        /// </summary>
        private static int ExtractFrequencyOutputNumber(DmsXtranStaticDataEntity e)
        {
            return e.EntityOwner.DoIfNotNull(ex => ex.FrequencyOutputNumber, -1);
        }

        private int ExtractPhaseOutputNumber(DmsXtranStaticDataEntity e)
        {
            return e.EntityOwner.DoIfNotNull(ex => ex.PhaseOutputNumber, -1);
        }

        private int ExtractAmplitudeOutputNumber(DmsXtranStaticDataEntity e)
        {
            return e.EntityOwner.DoIfNotNull(ex => ex.AmplitudeOutputNumber, -1);
        }

        /// <summary>
        /// Each list names the properties whose validity flags belong to that component. A property
        /// key that is left out of every list gets no flag for that component, so a new property
        /// must be added to the list of the component it affects.
        /// </summary>
        private void InitializeBooleanEntities()
        {
            // The integration mode and the high-pass corner frequency are grouped under amplitude.
            InitializeValidityFlagBooleanEntities(_amplitudeBooleanEntities,
                                                  _amplitudeScalarComponent,
                                                  new[]
                    {
                            PropertyKeyHighPassFilterCornerFrequency,
                            PropertyKeyRealTimeDataAmplitudeEnabled,
                            PropertyKeySlowDataAmplitudeEnabled,
                            PropertyKeySlowDataAmplitudeMaxEnabled,
                            PropertyKeySlowDataAmplitudeMinEnabled,
                            PropertyKeyAmplitudeWarningLimitLow,
                            PropertyKeyAmplitudeWarningLimitHigh,
                            PropertyKeySlowDataAmplitudeEquation,
                            PropertyKeySlowDataAmplitudeMaxEquation,
                            PropertyKeySlowDataAmplitudeMinEquation,
                            PropertyKeyAmplitudeAlertLimitLow,
                            PropertyKeyAmplitudeAlertLimitHigh,
                            PropertyKeyAmplitudeAlarmLimitLow,
                            PropertyKeyAmplitudeAlarmLimitHigh,
                            PropertyKeyIntegrationMode
                    });

            // The second integration mode and the measurement mode are grouped under phase.
            InitializeValidityFlagBooleanEntities(_phaseBooleanEntities,
                                                  _phaseScalarComponent,
                                                  new[]
                    {
                            PropertyKeyIntegrationMode2,
                            PropertyKeyMeasurementMode,
                            PropertyKeyRealTimeDataPhaseEnabled,
                            PropertyKeySlowDataPhaseEnabled,
                            PropertyKeySlowDataPhaseMaxEnabled,
                            PropertyKeySlowDataPhaseMinEnabled,
                            PropertyKeyDynamicPhaseAlertSquelchEnabled,
                            PropertyKeyDynamicPhaseAlarmSquelchEnabled,
                            PropertyKeyPhaseWarningLimitLow,
                            PropertyKeyPhaseWarningLimitHigh,
                            PropertyKeySlowDataPhaseEquation,
                            PropertyKeySlowDataPhaseMaxEquation,
                            PropertyKeySlowDataPhaseMinEquation,
                            PropertyKeyDynamicPhaseAlertSquelchLevel,
                            PropertyKeyDynamicPhaseAlarmSquelchLevel,
                            PropertyKeyPhaseAlertLimitLow,
                            PropertyKeyPhaseAlertLimitHigh,
                            PropertyKeyPhaseAlarmLimitLow,
                            PropertyKeyPhaseAlarmLimitHigh
                    });

            // The operating mode and the tachometer settings are grouped under frequency.
            InitializeValidityFlagBooleanEntities(_frequencyBooleanEntities,
                                                  _frequencyScalarComponent,
                                                  new[]
                    {
                            PropertyKeyOperatingMode,
                            PropertyKeyTachometerMode,
                            PropertyKeyTachometerThreshold,
                            PropertyKeyTachometerImpulsesPerRevolution,
                            PropertyKeyRealTimeDataFrequencyEnabled,
                            PropertyKeySlowDataFrequencyEnabled,
                            PropertyKeySlowDataFrequencyMaxEnabled,
                            PropertyKeySlowDataFrequencyMinEnabled,
                            PropertyKeyDynamicFrequencyAlertSquelchEnabled,
                            PropertyKeyDynamicFrequencyAlarmSquelchEnabled,
                            PropertyKeyFrequencyWarningLimitLow,
                            PropertyKeyFrequencyWarningLimitHigh,
                            PropertyKeySlowDataFrequencyEquation,
                            PropertyKeySlowDataFrequencyMaxEquation,
                            PropertyKeySlowDataFrequencyMinEquation,
                            PropertyKeyDynamicFrequencyAlertSquelchLevel,
                            PropertyKeyDynamicFrequencyAlarmSquelchLevel,
                            PropertyKeyFrequencyAlertLimitLow,
                            PropertyKeyFrequencyAlertLimitHigh,
                            PropertyKeyFrequencyAlarmLimitLow,
                            PropertyKeyFrequencyAlarmLimitHigh
                    });
        }

        #endregion

        #endregion

    #region Persistance

        #region PersistedElementDefinition

        /// <summary>
        /// Saves the three optional fixed-limit alarms under their property keys. Loading creates
        /// the entity through the id constructor, so a loaded entity keeps its stored id. The
        /// static entity's definition is passed as the last argument so that its properties are
        /// handled as well.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranPhasorDataEntity> PersistanceDefinition =
                new PersistedElementDefinition<DmsXtranPhasorDataEntity>("DmsXtranPhasorDataEntity",
                                                                         new
                                                                                 IPropertyDefinition<
                                                                                 DmsXtranPhasorDataEntity>[]
                                                                         {
                                                                                 new ObjectDefinition
                                                                                         <DmsXtranPhasorDataEntity,
                                                                                                 DmsXtranAmplitudeFixedLimitsAlarm>(PropertyKeyAmplitudeFixedLimitsAlarm,
                                                                                                                                    e
                                                                                                                                            => e.
                                                                                                                                                AmplitudeFixedLimitsAlarm,
                                                                                                                                    (e,
                                                                                                                                     v)
                                                                                                                                            => e.
                                                                                                                                                AmplitudeFixedLimitsAlarm
                                                                                                                                                    =
                                                                                                                                                    v,
                                                                                                                                    true),
                                                                                 new ObjectDefinition
                                                                                         <DmsXtranPhasorDataEntity,
                                                                                                 DmsXtranPhaseFixedLimitsAlarm>(PropertyKeyPhaseFixedLimitsAlarm,
                                                                                                                                e
                                                                                                                                        =>
                                                                                                                                e.
                                                                                                                                    PhaseFixedLimitsAlarm,
                                                                                                                                (e,
                                                                                                                                 v)
                                                                                                                                        =>
                                                                                                                                e.
                                                                                                                                    PhaseFixedLimitsAlarm
                                                                                                                                        =
                                                                                                                                        v,
                                                                                                                                true),
                                                                                 new ObjectDefinition
                                                                                         <DmsXtranPhasorDataEntity,
                                                                                                 DmsXtranFrequencyFixedLimitsAlarm>(PropertyKeyFrequencyFixedLimitsAlarm,
                                                                                                                                    e
                                                                                                                                            => e.
                                                                                                                                                FrequencyFixedLimitsAlarm,
                                                                                                                                    (e,
                                                                                                                                     v)
                                                                                                                                            => e.
                                                                                                                                                FrequencyFixedLimitsAlarm
                                                                                                                                                    =
                                                                                                                                                    v,
                                                                                                                                    true)
                                                                         },
                                                                         (id => new DmsXtranPhasorDataEntity(id)),
                                                                         DmsXtranStaticDataEntity.PersistanceDefinition);

        #endregion

    #endregion
}
}
