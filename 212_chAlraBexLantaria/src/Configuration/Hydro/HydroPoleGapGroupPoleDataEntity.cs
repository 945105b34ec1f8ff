/*
 * Scalar pole entity under a pole gap group that takes most of its settings from that group. Name,
 * user id, description, display ranges, measurement id and disabled state are read from the group,
 * and their setters ignore writes. Only the pole number and the fixed-limit alarm are persisted
 * and copied per pole. The pole number replaces the group's AutoOutputId text in the group's name
 * and output id, giving each pole distinct values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using PropertyDefinition = ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<ch.AlraBex.Lantaria.Configuration.Hydro.HydroPoleGapGroupPoleDataEntity, ch.AlraBex.Lantaria.Common.Configuration.Alarms.IFixedLimitsAlarm>;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class HydroPoleGapGroupPoleDataEntity : HydroStaticDataEntity, IHydroPoleDataEntity
    {
        private HydroScalarComponent _scalarComponent;
        
        /// <summary>
        /// Persists PoleNumber and FixedLimitAlarm, and restores instances through the id
        /// constructor. The final array names the HydroPoleGapGroupFixedLimitAlarm type.
        /// </summary>
        public static readonly PersistedElementDefinition<HydroPoleGapGroupPoleDataEntity>
            PersistanceDefinition = new PersistedElementDefinition<HydroPoleGapGroupPoleDataEntity>(nameof(HydroPoleGapGroupPoleDataEntity),
                new IPropertyDefinition<HydroPoleGapGroupPoleDataEntity>[]
                {
                    new ObjectDefinition<HydroPoleGapGroupPoleDataEntity, int>(nameof(PoleNumber),
                                                                               n => n.PoleNumber,
                                                                               (n, v) => n.PoleNumber = v,
                                                                               true),
                    new PropertyDefinition(nameof(FixedLimitAlarm),
                                           n => n.FixedLimitAlarm,
                                           (n, v) => n.FixedLimitAlarm = v,
                                           true)


                },
                id => new HydroPoleGapGroupPoleDataEntity(id),
                HydroStaticDataEntity.PersistanceDefinition,
                new[] {nameof(HydroPoleGapGroupFixedLimitAlarm)});

        protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.PoleGapGroupPoleDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override IEnumerable<IScalarComponent> ScalarComponents => new []{_scalarComponent};

        /// <summary>
        /// The DependsOnProperty attribute ties this value to Parent, so it follows changes of the
        /// parent.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public HydroPoleGapGroup PoleGapGroup => GetValue<HydroPoleGapGroup>();

        /// <summary>
        /// Skips the group level and reports the group's own concrete parent, or null with no
        /// group.
        /// </summary>
        public override IHydroDataEntityParent ConcreteParent => PoleGapGroup?.ConcreteParent;

        public int PoleNumber { get; set; }

        public override string Name
        {
            // If AutoOutputId is "X", a group name "Gap_X" with PoleNumber 7 gives "Gap_7".
            // InvariantCulture keeps the digits independent of culture.
            get => PoleGapGroup?.Name.Replace(PoleGapGroup.AutoOutputId, PoleNumber.ToString(CultureInfo.InvariantCulture));
            set { /* do nothing */ }
        }

        public override bool UseCustomFullDisplayValues
        {
            get => PoleGapGroup?.UseCustomFullDisplayValues ?? false;
            set { /* do nothing */ }
        }

        public override bool UseAutoUserId => PoleGapGroup?.UseAutoUserId ?? false;

        public override string CustomUserId
        {
            // The same substitution as Name, applied to the group's OutputId rather than its name.
            get => PoleGapGroup?.OutputId.Replace(PoleGapGroup.AutoOutputId, PoleNumber.ToString(CultureInfo.InvariantCulture));
            set { /* do nothing */ }
        }

        [DependsOnProperty(nameof(FixedLimitAlarm))]
        public HydroPoleGapGroupFixedLimitAlarm Alarm => GetValue<HydroPoleGapGroupFixedLimitAlarm>();

        /// <summary>
        /// Only HydroPoleGapGroupFixedLimitAlarm values are stored. Any other alarm type, including
        /// null, is ignored, so this setter cannot clear the alarm.
        /// </summary>
        public sealed override IFixedLimitsAlarm FixedLimitAlarm { get => GetValue<IFixedLimitsAlarm>();
            set
            {
                if (value is HydroPoleGapGroupFixedLimitAlarm typedValue)
                {
                    SetValue(typedValue);
                }
            } }

        public override IEnumerable<IAlarm> SpecificAlarms
        {
            get
            {
                // With no alarm the base list is returned. Otherwise the list holds only the
                // fixed-limit alarm, without the base alarms.
                if (FixedLimitAlarm == null)
                {
                    return base.SpecificAlarms;
                }

                var alarms = new List<IAlarm>(1) { FixedLimitAlarm };

                return alarms;
            }
        }

        /// <summary>
        /// Unlike the other forwarding members, this one reads PoleGapGroup without a null check,
        /// so it requires the group to be set.
        /// </summary>
        public override ActivationState ActivationState
            => ConfigurationNode.DetermineActivationState(IsDisabled, PoleGapGroup.ConcreteParent, this.Point);

        public override string Description
        {
            get => PoleGapGroup?.Description;
            set { /* do nothing */ }
        }

        public override DataType DataType => DataType.Scalar;

        /// <summary>
        /// The group's raw AutoOutputId, without pole-number substitution.
        /// </summary>
        public override string AutoUserId => PoleGapGroup?.AutoOutputId;

        public override PhysicalValue CustomMaxFullDisplayValue
        {
            get => PoleGapGroup?.CustomMaxFullDisplayValue;
            set { /* do nothing */ }
        }

        public override PhysicalValue CustomMinFullDisplayValue
        {
            get => PoleGapGroup?.CustomMinFullDisplayValue;
            set { /* do nothing */ }
        }

        public override PhysicalValue DefaultMaxFullDisplayValue => PoleGapGroup?.DefaultMaxFullDisplayValue;

        public override PhysicalValue DefaultMinFullDisplayValue => PoleGapGroup?.DefaultMinFullDisplayValue;

        public override Guid MeasurementIdentifier
        {
            // Every pole reads the group's ChildMeasurementId, so all poles of one group share it.
            // Without a group the result is Guid.Empty.
            get => PoleGapGroup?.ChildMeasurementId ?? default;
            set{ /* do nothing */}
        }

        public override bool IsDisabled
        {
            get => PoleGapGroup?.IsDisabled ?? false;
            set { /* do nothing */ }
        }

        /// <summary>
        /// New entities get a fresh fixed-limit alarm. The id constructor used by the persistence
        /// factory leaves it unset, so it can come from the persisted FixedLimitAlarm property.
        /// </summary>
        public HydroPoleGapGroupPoleDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
            : base(measurementTypeIdentifier)
        {
            FixedLimitAlarm = new HydroPoleGapGroupFixedLimitAlarm();
            Initialize();
        }

        public HydroPoleGapGroupPoleDataEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        public override IConfigurationNode GetParent(ConfigurationView view) => PoleGapGroup;

        /// <summary>
        /// The base copy runs first, then PoleNumber is copied when the source is the same type.
        /// Other sources leave the pole number unchanged.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is HydroPoleGapGroupPoleDataEntity source)
            {
                PoleNumber = source.PoleNumber;
            }
        }

        private void Initialize()
        {
            _scalarComponent = new HydroScalarComponent(this);
        }
    }
}
