using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

using Rectifier = ch.AlraBex.Lantaria.Rectifier;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Represents an alarm that activates if the peak amplitude and the 1x (on ring sectors only) phase of the vibration monitored by the axis
    /// measurement channel are within a given region for the given duration.
    /// </summary>
    public class RingSectorAcceptanceRegionServerAlarm : ConditionalServerAlarm, IRingSectorAcceptanceRegionAlarm, IRingSector
    {
        #region Private member fields

        /// <summary>
        /// These fields are assigned only in Initialize, which both constructors call, so they are
        /// set once construction is finished.
        /// </summary>
        private LantariaAlarmEventEntity m_severityLevelChangementEvent;
        private LantariaSystemGeneratedEventEntity m_conditionBasedAcceptanceRegionActivation;
        private LantariaSystemGeneratedEventEntity m_conditionBasedAcceptanceRegionDeactivation;

        #endregion Private member fields
        #region Persistance

        /// <summary>
        /// These GUID keys identify the stored properties. If one is changed, values already saved
        /// under it can no longer be read. The extra GUID array at the end is passed to the
        /// definition together with the base ConditionalServerAlarm definition.
        /// </summary>
        public static readonly PersistedElementDefinition<RingSectorAcceptanceRegionServerAlarm> PersistanceDefinition = new
            PersistedElementDefinition<RingSectorAcceptanceRegionServerAlarm>("EFFBFBAB-E355-49f9-8337-730B5E3391D7",
                new IPropertyDefinition<RingSectorAcceptanceRegionServerAlarm>[]
            {
                new ObjectDefinition<RingSectorAcceptanceRegionServerAlarm, PhysicalValue>(
                    "{1C84864A-ABDE-491e-8CDD-4E90970261E5}", n => n.MinAmplitude, (n, v) => n.MinAmplitude = v),
                new ObjectDefinition<RingSectorAcceptanceRegionServerAlarm, PhysicalValue>(
                    "{9B45AADB-7DD2-4c66-803B-03EDE65D0098}", n => n.MaxAmplitude, (n, v) => n.MaxAmplitude = v),
                new ObjectDefinition<RingSectorAcceptanceRegionServerAlarm, PhysicalValue>(
                    "{41FC104D-09BB-475e-8D23-700E5081210F}", n => n.MinPhase, (n, v) => n.MinPhase = v),
                new ObjectDefinition<RingSectorAcceptanceRegionServerAlarm,PhysicalValue>(
                    "{4FB746DF-9D3F-406a-BB6D-540E95466961}", n => n.MaxPhase, (n, v) => n.MaxPhase = v),
                new ObjectDefinition<RingSectorAcceptanceRegionServerAlarm, SeverityLevel>("{020DEBE2-C30F-4acf-B42A-82F89775E042}", n => n.InsideSeverity, (n, v) => n.InsideSeverity = v),
                new ObjectDefinition<RingSectorAcceptanceRegionServerAlarm, SeverityLevel>("{19FEFBAF-6B93-4fab-A8BD-2EC1DE8FE8AE}", n => n.OutsideSeverity, (n, v) => n.OutsideSeverity = v)
            },
                id => new RingSectorAcceptanceRegionServerAlarm(id),
                ConditionalServerAlarm.PersistanceDefinition,
                new[] { "{C8609C61-C3BB-4989-93F2-FF06B370EBA1}" });

        /// <summary>
        /// Gets the persistence definition of the Element
        /// </summary>
        /// <value>
        /// The persistence definition.
        /// </value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Persistance
        #region IConfigurationNode members

        /// <summary>
        /// Gets the type of the Element from the Element type enumeration
        /// </summary>
        /// <value>
        /// The type of the Element.
        /// </value>
        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.RingSectorAcceptanceRegionServerAlarm; }
        }

        /// <summary>
        /// Gets the name of the configuration node displayed to the user. Intented to be overridden
        /// by inheriting classes.
        /// </summary>
        /// <value>The configuration node name.</value>
        public override string Name
        {
            get { return ch.AlraBex.Lantaria.Properties.Resources.RingSectorAcceptanceRegionServerAlarm_Name; }
        }


        #endregion IConfigurationNode members
        #region Public properties

        /// <summary>
        /// Gets DataEntity.
        /// </summary>
        /// <value>
        /// The DataEntity.
        /// </value>
        public IVectorDataEntity DataEntity => base.DataEntity as IVectorDataEntity;

        /// <summary>
        /// The lower limit of the acceptance region.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.SavingError)]
        [SingleComparisonValidation(0, LogicalOperation.MoreOrEqual, ValidationResultLevel.ActivationError)]
        public PhysicalValue MinAmplitude { get; set; }


        /// <summary>
        /// The upper limit of the acceptance region.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.SavingError)]
        [SingleComparisonValidation(0, LogicalOperation.MoreOrEqual, ValidationResultLevel.ActivationError)]
        [OtherPropertyComparisonValidation(LogicalOperation.MoreOrEqual, "MinAmplitude", "D33A8EB3-1453-41a7-B1E4-733B1D1ED129", Level = ValidationResultLevel.ActivationError)]
        public PhysicalValue MaxAmplitude { get; set; }


        /// <summary>
        /// The lower limit of the acceptance region, relative to the 1X speed.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.SavingError)]
        [PhysicalValueComparisonValidation("0[Degree]", LogicalOperation.MoreOrEqual, ValidationResultLevel.ActivationError)]
        [PhysicalValueComparisonValidation("360[Degree]", LogicalOperation.LessOrEqual, ValidationResultLevel.ActivationError)]
        public PhysicalValue MinPhase { get; set; }

        /// <summary>
        /// The upper limit of the acceptance region, relative to the 1X speed.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.SavingError)]
        [PhysicalValueComparisonValidation("0[Degree]", LogicalOperation.MoreOrEqual, ValidationResultLevel.ActivationError)]
        [PhysicalValueComparisonValidation("360[Degree]", LogicalOperation.LessOrEqual, ValidationResultLevel.ActivationError)]
        public PhysicalValue MaxPhase { get; set; }

        /// <summary>
        /// The level of severity to assign when the current measurement value is in the acceptance region.
        /// </summary>
        public SeverityLevel InsideSeverity { get; set; }

        /// <summary>
        /// The level of severity to assign when the current measurement value is outside of the acceptance region.
        /// </summary>
        public SeverityLevel OutsideSeverity { get; set; }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets a value indicating whether this instance is a single alarm or a group of alarms
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is single alarm; otherwise, <see langword="false" />.
        /// </value>
        public override bool IsSingleAlarm => true;

        /// <summary>
        /// Gets the configured severity level change event entity.
        /// </summary>
        /// <value>
        /// The configured severity level change event entity.
        /// </value>
        public override ILantariaAlarmEventEntity SeverityLevelChangeEvent => m_severityLevelChangementEvent;

        /// <summary>
        /// Gets the configured condition based acceptance region activation event entity.
        /// </summary>
        /// <value>
        /// The configured condition based acceptance region activation event entity.
        /// </value>
        public override ILantariaSystemGeneratedEventEntity ConditionBasedAcceptanceRegionActivationEvent => m_conditionBasedAcceptanceRegionActivation;

        /// <summary>
        /// Gets the configured condition based acceptance region deactivation event entity.
        /// </summary>
        /// <value>
        /// The configured condition based acceptance region deactivation event entity.
        /// </value>
        public override ILantariaSystemGeneratedEventEntity ConditionBasedAcceptanceRegionDeactivationEvent => m_conditionBasedAcceptanceRegionDeactivation;
        #endregion

        #region IRingSectorAcceptanceRegionAlarm members

        /// <summary>
        /// This alarm describes exactly one ring sector, namely itself, so Limits always has length
        /// 1.
        /// </summary>
        IRingSector[] IRingSectorAcceptanceRegionAlarm.Limits => new IRingSector[] { this };

        /// <summary>
        /// The order is inside first and then outside. IsSimilar compares Regions with
        /// SequenceEqual, so that order must stay the same on every implementation.
        /// </summary>
        SeverityLevel[] IRingSectorAcceptanceRegionAlarm.Regions => new[] { InsideSeverity, OutsideSeverity };

        /// <summary>
        /// The cast chooses the IDataEntity version of PreferredRectifier. The null-conditional
        /// yields null when no vector data entity is attached.
        /// </summary>
        Rectifier IRingSectorAcceptanceRegionAlarm.AmplitudeRectifier => ((IDataEntity)DataEntity)?.PreferredRectifier;

        Rectifier IRingSectorAcceptanceRegionAlarm.PhaseRectifier => DataEntity?.PhasePreferredRectifier;

        #endregion IRingSectorAcceptanceRegionAlarm members

        #region Constructors & Destructors members

        /// <summary>
        /// Initializes a new instance of the <see cref="RingSectorAcceptanceRegionServerAlarm"/> class.
        /// </summary>
        public RingSectorAcceptanceRegionServerAlarm()
            : base()
        {
            // The private constructor used when loading from storage calls the same
            // initialization. Both paths therefore register the three event entities before any
            // property is set.
            this.Initialize();

            // The defaults apply only to alarms created new. Loaded alarms take their severities
            // from the persisted values instead.
            this.InsideSeverity = SeverityLevel.Severity1;
            this.OutsideSeverity = SeverityLevel.Severity3;
        }

        private RingSectorAcceptanceRegionServerAlarm(Guid id)
            : base(id)
        {
            // The severities are left unset here because the persistence layer assigns them
            // through the property setters after construction.
            this.Initialize();
        }

        #endregion ctors & destructors members

        #region Public methods

        /// <summary>
        /// Determines whether this instance is the same as the specified alarm (identical except for identifier).
        /// </summary>
        /// <param name="other">The other alarm.</param>
        /// <returns>
        ///   <c>true</c> if the alarm is the same as the specified alarm; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSimilar(IRingSectorAcceptanceRegionAlarm other)
        {
            // The interface's members are implemented explicitly, so they are reached through this
            // interface-typed reference.
            IRingSectorAcceptanceRegionAlarm self = this;

            // Check that the regions are identical.
            if (!other.Regions.SequenceEqual(self.Regions) || other.Limits.Length != self.Limits.Length)
                return false;

            // Limits are compared pairwise by index, so the same ring sectors given in a different
            // order are not similar. The earlier length check keeps the indexing within both
            // arrays.
            for (var i = 0; i < other.Limits.Length; i++)
            {
                var otherLimit = other.Limits[i];
                var limit = self.Limits[i];
                // The rectifiers belong to the alarm rather than to one sector, yet they are
                // checked again on every pass. With an empty Limits array they are never compared,
                // and the alarms are similar whenever their Regions match.
                if (!otherLimit.MinAmplitude.Equals(limit.MinAmplitude) ||
                    !otherLimit.MaxAmplitude.Equals(limit.MaxAmplitude) ||
                    !otherLimit.MinPhase.Equals(limit.MinPhase) ||
                    !otherLimit.MaxPhase.Equals(limit.MaxPhase) ||
                    !object.Equals(other.PhaseRectifier, self.PhaseRectifier) ||
                    !object.Equals(other.AmplitudeRectifier, self.AmplitudeRectifier))
                    return false;
            }

            // Only the regions, the limits and the rectifiers take part. The identifier, the data
            // entity and the event settings are left out.
            return true;
        }

        /// <summary>
        /// Determines whether this alarm is similar to another, combining the same limits scaled to the current and new channel
        /// full display values (in mm, g), except for identifier.
        /// </summary>
        /// <param name="other">The other alarm.</param>
        /// <returns>
        ///   <c>true</c> if the alarm is similar to the specified other alarm; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSimilarFsd(IRingSectorAcceptanceRegionAlarm other)
        {
            IRingSectorAcceptanceRegionAlarm self = this;

            // Check that the regions are identical.
            if (!other.Regions.SequenceEqual(self.Regions) || other.Limits.Length != self.Limits.Length)
                return false;

            // Both channels' full display ranges are converted to reference units first, so alarms
            // on channels that display in different units can still be compared.
            var minFsd = DataEntity.MinFullDisplayValue.ConvertToReference().Value;
            var maxFsd = DataEntity.MaxFullDisplayValue.ConvertToReference().Value;
            var minOtherFsd = other.DataEntity.MinFullDisplayValue.ConvertToReference().Value;
            var maxOtherFsd = other.DataEntity.MaxFullDisplayValue.ConvertToReference().Value;

            for (var i = 0; i < other.Limits.Length; i++)
            {
                var limit = self.Limits[i];
                var otherLimit = other.Limits[i];

                var min = limit.MinAmplitude.ConvertToReference().Value;
                var max = limit.MaxAmplitude.ConvertToReference().Value;
                var minOther = otherLimit.MinAmplitude.ConvertToReference().Value;
                var maxOther = otherLimit.MaxAmplitude.ConvertToReference().Value;

                // Scale relative to FSD width.
                var scaledMin = (min - minFsd) / (maxFsd - minFsd);
                // Each limit becomes a fraction of its channel's full display width. For example,
                // with a range of 0 to 200 and a limit of 50, the fraction is 0.25. The same
                // fraction on a 0 to 400 channel is a limit of 100, and the two count as similar.
                // Equal min and max full display values give a zero divisor.
                var scaledMax = (max - minFsd) / (maxFsd - minFsd);
                var otherScaledMin = (minOther - minOtherFsd) / (maxOtherFsd - minOtherFsd);
                var otherScaledMax = (maxOther - minOtherFsd) / (maxOtherFsd - minOtherFsd);

                // Only the scaled amplitudes are compared with a tolerance. Phases and rectifiers
                // must match exactly, because phase is an angle and does not depend on the channel
                // scale.
                if (!scaledMin.AlmostEquals(otherScaledMin) ||
                    !scaledMax.AlmostEquals(otherScaledMax) ||
                    !limit.MinPhase.Equals(otherLimit.MinPhase) ||
                    !limit.MaxPhase.Equals(otherLimit.MaxPhase) ||
                    !other.PhaseRectifier.Equals(self.PhaseRectifier) ||
                    !other.AmplitudeRectifier.Equals(self.AmplitudeRectifier))
                    return false;
            }

            return true;
        }

        #endregion Public methods

        #region Protected/internal methods

        /// <summary>
        /// Copies properties' values from the source node into this node.
        /// </summary>
        /// <param name="sourceNode">The source node.</param>
        /// <param name="cloneManager">The clone manager.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // The base class copies the common alarm state first. The fields specific to this
            // alarm are copied only when the source is the same type.
            if (sourceNode is RingSectorAcceptanceRegionServerAlarm source)
            {
                // Each PhysicalValue is cloned so the copy does not share mutable limit objects
                // with the source. A null value stays null.
                this.MinAmplitude = source.MinAmplitude?.Clone();
                this.MaxAmplitude = source.MaxAmplitude?.Clone();
                this.MinPhase = source.MinPhase?.Clone();
                this.MaxPhase = source.MaxPhase?.Clone();
                this.InsideSeverity = source.InsideSeverity;
                this.OutsideSeverity = source.OutsideSeverity;
            }
        }

        /// <summary>
        /// Checks if the data entity instance is of the reference data entity type expected by this alarm.
        /// </summary>
        /// <param name="entity">The data entity.</param>
        /// <exception cref="NotSupportedException">If the source data entity type is not the expected type.</exception>
        protected override void CheckDataEntity(DataEntity entity)
        {
            // A null entity is accepted, which lets the alarm exist without a data entity, as
            // happens during creation or loading. Any entity that is not a vector entity is
            // rejected.
            if (entity != null && !(entity is IVectorDataEntity))
                throw new NotSupportedException();
        }
        #endregion Protected/internal methods

        #region Init members

        private void Initialize()
        {
            // All three event entities are created with this alarm as their owner and registered
            // through AddEventEntity. The fields keep references to them for the overriding event
            // properties.
            this.m_severityLevelChangementEvent = new LantariaAlarmEventEntity(EventDefinitionsProvider.RingSectorAcceptanceRegionServerAlarm, this);
            this.AddEventEntity(m_severityLevelChangementEvent);
            this.m_conditionBasedAcceptanceRegionActivation = new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.ConditionBasedAcceptanceRegionActivation, this);
            this.AddEventEntity(m_conditionBasedAcceptanceRegionActivation);
            this.m_conditionBasedAcceptanceRegionDeactivation = new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.ConditionBasedAcceptanceRegionDeactivation, this);
            this.AddEventEntity(m_conditionBasedAcceptanceRegionDeactivation);
        }

        #endregion Init members
    }
}
