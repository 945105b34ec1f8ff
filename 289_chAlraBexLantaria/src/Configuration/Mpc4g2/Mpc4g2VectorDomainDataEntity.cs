/*
 * Models a vector measurement with an amplitude and a phase dimension on top of the static domain
 * entity. Persistence adds the phase alarm and the phase scalar component as object properties.
 * Phase is served by its own rectifier, alarm lookup and display limits, while the X and Y axes
 * use a range symmetric around zero derived from MaxFullDisplayValue. Only the constructor taking
 * domain parameters creates the phase component; the internal constructors leave it to persistence
 * or later assignment.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using DataEntities = ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities;
using PhaseRectifier = ch.AlraBex.Lantaria.SystemRectifierProvider.Phase;
using TimeDomainRectifier = ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.VectorDataEntity_Name))]
    public class Mpc4g2VectorDomainDataEntity : Mpc4g2StaticDomainDataEntity, IMpc4g2VectorDataEntity
    {
        /// <summary>
        /// Two object properties are added beyond the base definition, each with a getter and
        /// setter lambda. The setter lambdas can reach the private PhaseScalarComponent setter
        /// because they are declared inside this class.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2VectorDomainDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2VectorDomainDataEntity>(
                EmbeddedStrings.GetString(29013),
                new IPropertyDefinition<Mpc4g2VectorDomainDataEntity>[]
                {
                    new ObjectDefinition<Mpc4g2VectorDomainDataEntity, Mpc4g2PhaseFixedLimitsAlarm>(
                        EmbeddedStrings.GetString(5485),
                        dataEntity => dataEntity.PhaseFixedLimitsAlarm,
                        (dataEntity, phaseFixedLimitsAlarm) => dataEntity.PhaseFixedLimitsAlarm = phaseFixedLimitsAlarm,
                        true),

                    new ObjectDefinition<Mpc4g2VectorDomainDataEntity, Mpc4g2ScalarComponent>(
                        EmbeddedStrings.GetString(5467),
                        entity => entity.PhaseScalarComponent,
                        (entity, scalarComponent) => entity.PhaseScalarComponent = scalarComponent,
                        true)
                },
                id => new Mpc4g2VectorDomainDataEntity(id),
                Mpc4g2StaticDomainDataEntity.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2VectorDataEntity;

        /// <summary>
        /// Amplitude is declared the primary dimension; phase is handled alongside it by the
        /// members below.
        /// </summary>
        protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Amplitude;

        /// <summary>
        /// Backed by the GetValue/SetValue store. The private setter is used only by
        /// InitializeScalarComponents and the persistence setter lambda.
        /// </summary>
        public Mpc4g2ScalarComponent PhaseScalarComponent 
        {
            get => GetValue<Mpc4g2ScalarComponent>(EmbeddedStrings.GetString(29125));
            private set => SetValue(value, EmbeddedStrings.GetString(29106));
        }

        public Mpc4g2PhaseFixedLimitsAlarm PhaseFixedLimitsAlarm
        {
            get => GetValue<Mpc4g2PhaseFixedLimitsAlarm>(EmbeddedStrings.GetString(29087));
            set => SetValue(value, EmbeddedStrings.GetString(29061));
        }

        public override DataType DataType => global::ch.AlraBex.Lantaria.Common.Configuration.DataType.Vector;

        public override IEnumerable<IAlarm> SpecificAlarms 
        { 
            get 
            {
                // Copying into a new list keeps the base sequence unchanged. The result order is
                // base alarms, then amplitude, then phase.
                var alarms = new List<IAlarm>(base.SpecificAlarms);
                AmplitudeFixedLimitsAlarm.DoIfNotNull(alarms.Add);
                PhaseFixedLimitsAlarm.DoIfNotNull(alarms.Add);
                return alarms;
            }
        }

        /// <summary>
        /// Null when the entity has no EntityOwner.
        /// </summary>
        public PhysicalQuantity PhasePhysicalQuantity => EntityOwner?.GetDefaultPhysicalQuantity(ScalarComponentDimension.Phase, this);

        /// <summary>
        /// For Phase is always PhaseCosLagAllPositive
        /// </summary>
        public Rectifier PhasePreferredRectifier => PhaseMeasuredDataRectifier;

        /// <summary>
        /// This reads the default maximum for the phase dimension.
        /// </summary>
        public PhysicalValue PhaseMaxFullDisplayValue => GetDefaultMaxFullDisplayValue(ScalarComponentDimension.Phase);

        /// <summary>
        /// Uses the same base helper as the maximum, queried for the Phase dimension.
        /// </summary>
        public PhysicalValue PhaseMinFullDisplayValue => GetDefaultMinFullDisplayValue(ScalarComponentDimension.Phase);

        public PhysicalValue XMaxFullDisplayValue => MaxFullDisplayValue;

        /// <summary>
        /// The range is mirrored around zero; for example, a maximum of 10 gives a minimum of -10.
        /// A null maximum stays null instead of throwing. The Y limits repeat this rule.
        /// </summary>
        public PhysicalValue XMinFullDisplayValue => MaxFullDisplayValue != null ? MaxFullDisplayValue * -1f : null;

        public PhysicalValue YMaxFullDisplayValue => MaxFullDisplayValue;

        public PhysicalValue YMinFullDisplayValue => MaxFullDisplayValue != null ? MaxFullDisplayValue * -1f : null;

        public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents
        {
            get
            {
                // Order is amplitude then phase. PhaseScalarComponent can be null for instances
                // from the internal constructors until it is assigned.
                return new[] { AmplitudeScalarComponent, PhaseScalarComponent };
            }
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The empty setter discards assignments, so the output type is fixed to amplitude/phase.
        /// </summary>
        public override DataAndOutputType OutputType { get => DataAndOutputType.VectorAmplitudePhase; set { } }

        public Rectifier PhaseMeasuredDataRectifier { get; } = PhaseRectifier.PhaseCosLagAllPositive;

        internal Mpc4g2VectorDomainDataEntity()
        {
        }

        /// <summary>
        /// Only this constructor builds the phase component. The Guid constructor, used by the
        /// persistence factory, relies on the persisted value.
        /// </summary>
        public Mpc4g2VectorDomainDataEntity(IDomainParameters domainParameters)
            : base(domainParameters)
        {
            InitializeScalarComponents();
        }

        internal Mpc4g2VectorDomainDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// The base lookup wins first. The phase alarm is consulted only when the base fails and
        /// the dimension is Phase; a missing phase alarm returns false with alarm set to null. Any
        /// other dimension also yields null and false.
        /// </summary>
        public override bool TryGetAlarm(ScalarComponentDimension dimension, out Mpc4g2FixedLimitsAlarm alarm)
        {
            if (base.TryGetAlarm(dimension, out alarm))
            {
                return true;
            }

            if (dimension == ScalarComponentDimension.Phase)
            {
                alarm = PhaseFixedLimitsAlarm;
                return alarm != null;
            }

            alarm = null;
            return false;
        }

        public override void RenewIds()
        {
            // Base IDs are renewed first, then the phase alarm's IDs when one is present.
            base.RenewIds();
            PhaseFixedLimitsAlarm.DoIfNotNull(a => a.RenewIds());
        }

        internal override Rectifier GetMeasuredDataRectifier(ScalarComponentDimension dimension)
        {
            // Phase and PhaseSpeed share the phase rectifier; every other dimension falls back to
            // the base rectifier.
            if (dimension == ScalarComponentDimension.Phase ||
                dimension == ScalarComponentDimension.PhaseSpeed)
            {
                return PhaseMeasuredDataRectifier;
            }

            return base.GetMeasuredDataRectifier(dimension);
        }

        private void InitializeScalarComponents()
        {
            // Assigning through the setter replaces any component already stored.
            PhaseScalarComponent = new Mpc4g2ScalarComponent(1, global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.ScalarComponentDimension.Phase);
        }
    }
}
