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
    /// <summary>
    /// Configuration node for a frequency line signal: an amplitude part and a frequency part, each
    /// with its own scalar component, validity flags and optional fixed limits alarm.
    /// </summary>
    public class DmsXtranFrequencyLineDataEntity : DmsXtranStaticDataEntity, IDmsFrequencyLineDataEntity
    {
        #region Fields

        private IDmsScalarComponent _amplitudeScalarComponent;

        private IDmsScalarComponent _frequencyScalarComponent;

        private readonly List<IBooleanEntity> _amplitudeBooleanEntities = new List<IBooleanEntity>();

        private readonly List<IBooleanEntity> _frequencyBooleanEntities = new List<IBooleanEntity>();

        private static readonly Guid _amplitudeGuid;

        private static readonly Guid _frequencyGuid;

        public static readonly PersistedElementDefinition<DmsXtranFrequencyLineDataEntity> PersistanceDefinition;

        #endregion Fields

        #region Constructors

        static DmsXtranFrequencyLineDataEntity()
        {
            // These ids are handed to every instance's scalar components, so they stay the same
            // across all frequency line entities; changing them changes the ids the components
            // carry.
            _amplitudeGuid = new Guid("802B24E6-D81D-4C41-B384-B22A301C6401");
            _frequencyGuid = new Guid("00F592BB-3526-4575-9A88-9DA0C0E0AAB6");

            const string persistanceName = "FrequencyLine";
            IPropertyDefinition<DmsXtranFrequencyLineDataEntity>[] properties =
            {
                new ObjectDefinition<DmsXtranFrequencyLineDataEntity, DmsXtranAmplitudeFixedLimitsAlarm>(
                    "Amplitude",
                    fixedLimitsAlarm => fixedLimitsAlarm.AmplitudeFixedLimitsAlarm,
                    (fixedLimitsAlarm, amplitudeFixedLimitsAlarm) =>
                    { fixedLimitsAlarm.AmplitudeFixedLimitsAlarm = amplitudeFixedLimitsAlarm; },
                    isBidirectional: true),
                new ObjectDefinition<DmsXtranFrequencyLineDataEntity, DmsXtranFrequencyFixedLimitsAlarm>(
                    "Frequency",
                    fixedLimitsAlarm => fixedLimitsAlarm.FrequencyFixedLimitsAlarm,
                    (fixedLimitsAlarm, frequencyFixedLimitsAlarm) =>
                    { fixedLimitsAlarm.FrequencyFixedLimitsAlarm = frequencyFixedLimitsAlarm; },
                    isBidirectional: true)
            };

            // The persisted element chains to the base definition, so base properties are saved
            // and loaded along with the two alarm objects listed here.
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranFrequencyLineDataEntity>(
                 persistanceName, properties, d => new DmsXtranFrequencyLineDataEntity(d), DmsXtranStaticDataEntity.PersistanceDefinition);
        }

        public DmsXtranFrequencyLineDataEntity()
        {
            Initialize();
        }

        /// <summary>
        /// Loading goes through this constructor with the stored id; it still runs Initialize so
        /// the scalar components and flags exist before the properties are set.
        /// </summary>
        internal DmsXtranFrequencyLineDataEntity(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion Constructors

        #region Properties
        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranFrequencyLineDataEntity;

        /// <summary>
        /// With no owner there is no output number, and -1 stands for that.
        /// </summary>
        protected override int PrimaryOutputNumber => EntityOwner?.AmplitudeOutputNumber ?? -1;

        public override DataType DataType => DataType.FrequencyLine;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override IEnumerable<IBooleanEntity> BooleanEntities
        {
            // Union drops duplicates, so an entity present in both lists is yielded once.
            get { return _amplitudeBooleanEntities.Union(_frequencyBooleanEntities); }
        }

        public bool AmplitudeRealTimeNetworkBroadcastEnabled => IsUsedOnRealTimeNetwork(_amplitudeScalarComponent);

        public bool FrequencyRealTimeNetworkBroadcastEnabled => IsUsedOnRealTimeNetwork(_frequencyScalarComponent);

        public DmsXtranAmplitudeFixedLimitsAlarm AmplitudeFixedLimitsAlarm
        {
            get { return GetValue<DmsXtranAmplitudeFixedLimitsAlarm>(); }
            set { SetValue(value); }
        }

        public DmsXtranFrequencyFixedLimitsAlarm FrequencyFixedLimitsAlarm
        {
            get { return GetValue<DmsXtranFrequencyFixedLimitsAlarm>(); }
            set { SetValue(value); }
        }

        public override IEnumerable<IAlarm> SpecificAlarms
        {
            get
            {
                var result = new List<IAlarm>(base.SpecificAlarms);
                // Either alarm may be null; only the ones that are set are added to the list.
                AmplitudeFixedLimitsAlarm.DoIfNotNull(result.Add);
                FrequencyFixedLimitsAlarm.DoIfNotNull(result.Add);
                return result;
            }
        }

        public PhysicalQuantity FrequencyPhysicalQuantity => EntityOwner?.GetPhysicalQuantity(EntityOwner.FrequencyOutputNumber);
        public PhysicalValue FrequencyMaxFullDisplayValue => EntityOwner?.GetDefaultMaxFullDisplayValue(EntityOwner.FrequencyOutputNumber);
        public PhysicalValue FrequencyMinFullDisplayValue => EntityOwner?.GetDefaultMinFullDisplayValue(EntityOwner.FrequencyOutputNumber);

        public override IEnumerable<IDmsScalarComponent> ScalarComponents
        {
            // Index 0 is amplitude and index 1 is frequency, matching the indexes passed to the
            // components in Initialize.
            get { return new[] { _amplitudeScalarComponent, _frequencyScalarComponent }; }
        }

        public override IDmsScalarComponent AmplitudeScalarComponent => _amplitudeScalarComponent;

        public IDmsScalarComponent FrequencyScalarComponent => _frequencyScalarComponent;

        public override int[] UsedOutputNumbers
        {
            get
            {
                if (EntityOwner != null)
                {
                    return new[]
                    { EntityOwner.AmplitudeOutputNumber, EntityOwner.FrequencyOutputNumber };
                }
                // Without an owner, no output numbers are in use, and an empty array is returned
                // instead of null.
                return new int[0];
            }
        }
        #endregion Properties

        #region Public Methods

        public override void RenewIds()
        {
            // Only the alarms are renewed here. The scalar components keep the shared static ids
            // and the same flag lists.
            base.RenewIds();

            AmplitudeFixedLimitsAlarm.DoIfNotNull(a => a.RenewIds());
            FrequencyFixedLimitsAlarm.DoIfNotNull(a => a.RenewIds());
        }
        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
        {
            // A null filter accepts every entity. Each part's flags come before that part's alarm
            // flags, so the list holds amplitude, then frequency.
            list.AddRange(_amplitudeBooleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));
            AmplitudeFixedLimitsAlarm?.GetBooleanEntities(list, filter);

            list.AddRange(_frequencyBooleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));
            FrequencyFixedLimitsAlarm?.GetBooleanEntities(list, filter);
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            // Only the alarms are copied from a source of this type. Components and flags stay as
            // Initialize built them for this instance.
            if (sourceNode is DmsXtranFrequencyLineDataEntity typedNode)
            {
                // The alarm goes through the clone manager instead of being shared, so the copy
                // owns its own alarm; a missing source alarm leaves this one null.
                AmplitudeFixedLimitsAlarm = typedNode.AmplitudeFixedLimitsAlarm != null
                    ? cloneManager.GetClone(typedNode.AmplitudeFixedLimitsAlarm)
                    : null;

                FrequencyFixedLimitsAlarm = typedNode.FrequencyFixedLimitsAlarm != null
                    ? cloneManager.GetClone(typedNode.FrequencyFixedLimitsAlarm)
                    : null;
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            // Alarms that are set become child nodes, and that keeps them in tree walks over the
            // children.
            AmplitudeFixedLimitsAlarm.DoIfNotNull(children.Add);
            FrequencyFixedLimitsAlarm.DoIfNotNull(children.Add);
        }

        private void Initialize()
        {
            // The output numbers are read through the owner each time, not stored, so a change to
            // the owner's numbers shows up in the components right away.
            _amplitudeScalarComponent = new DmsXtranScalarComponent(this, 0, ExtractAmplitudeOutputNumber, _amplitudeGuid, ScalarComponentDimension.Amplitude);
            _frequencyScalarComponent = new DmsXtranScalarComponent(this, 1, ExtractFrequencyOutputNumber, _frequencyGuid, ScalarComponentDimension.Frequency);
            // The components must exist before this call, because each flag set is built against
            // its part's component.
            InitializeBooleanEntities();
        }

        private static int ExtractFrequencyOutputNumber(DmsXtranStaticDataEntity e)
        {
            // With no owner this yields -1, the same as PrimaryOutputNumber does.
            return e.EntityOwner.DoIfNotNull(ex => ex.FrequencyOutputNumber, -1);
        }

        private static int ExtractAmplitudeOutputNumber(DmsXtranStaticDataEntity e)
        {
            return e.EntityOwner.DoIfNotNull(ex => ex.AmplitudeOutputNumber, -1);
        }

        private void InitializeBooleanEntities()
        {
            // The names are kept as written; a flag is added under each name for this component,
            // so renaming one changes the flag set this part exposes.
            InitializeValidityFlagBooleanEntities(_amplitudeBooleanEntities, _amplitudeScalarComponent,
                "Valid.Sensor",
                "Valid.Supply",
                "Valid.OperationalStatus.Alert",
                "Valid.OperationalStatus.Ok",
                "Valid.OperationalStatus.CableFault",
                "Valid.OperationalStatus.DcComponentFault",
                "Valid.OperationalStatus.NoFault",
                "Valid.OperationalStatus.NoLoad",
                "Valid.NotOk",
                "Valid.NotOk.Due.Short.Circuit",
                "Valid.NotOk.Due.Internal.Error",
                "Valid.NotOk.Due.Invalid.Process.Data",
                "Valid.NotOk.Due.Uncleared.Alarm",
                "Valid.NotOk.Internal.Error",
                "Valid.NotOk.Invalid.Process.Data");

            InitializeValidityFlagBooleanEntities(_frequencyBooleanEntities, _frequencyScalarComponent,
                "Valid.Communication",
                "Valid.Configuration",
                "Valid.Converter",
                "Valid.Converter.Internal.Error",
                "Valid.Converter.Invalid.Process.Data",
                "Valid.Driver",
                "Valid.Firmware",
                "Valid.NotUnplugged",
                "Valid.PowerOn",
                "Valid.PowerOn.Constant",
                "Valid.PowerOn.Negative",
                "Valid.Process",
                "Valid.Process.Natural",
                "Valid.Process.Inverted",
                "Valid.Setup");
        }

        #endregion Protected Methods
    }
}
