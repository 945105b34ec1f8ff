/*
 * Defines a persisted frequency-line data entity that adds a frequency dimension (scalar component
 * plus fixed-limits alarm) on top of the amplitude value handled by its base class. The static
 * persistence definition stores the two new child objects and chains to the base definition, and
 * its factory rebuilds instances through the id constructor. Alarm lookup, the alarm list, id
 * renewal and the scalar-component list each defer to the base class first and then add the
 * frequency parts. Only the domain-parameter constructor creates the frequency scalar component;
 * entities rebuilt from storage get it through the persistence setter.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.FrequencyLineDataEntity_Name))]
    public class Mpc4g2FrequencyLineDomainDataEntity : Mpc4g2StaticDomainDataEntity, IMpc4g2FrequencyLineDataEntity
    {
        /// <summary>
        /// The stored element name for the alarm is the fixed string "FrequencyLimitsAlarm", not
        /// the property name, so renaming the property leaves the persisted key unchanged.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2FrequencyLineDomainDataEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2FrequencyLineDomainDataEntity>(
            "Mpc4G2FrequencyLineDomainDataEntity",
            new IPropertyDefinition<Mpc4g2FrequencyLineDomainDataEntity>[]
            {
                new ObjectDefinition<Mpc4g2FrequencyLineDomainDataEntity, Mpc4g2FrequencyFixedLimitsAlarm>(
                    "FrequencyLimitsAlarm",
                    entity => entity.FrequencyFixedLimitsAlarm,
                    (entity, frequencyFixedLimitsAlarm) => entity.FrequencyFixedLimitsAlarm = frequencyFixedLimitsAlarm,
                    true),
                new ObjectDefinition<Mpc4g2FrequencyLineDomainDataEntity, Mpc4g2ScalarComponent>(
                    nameof(FrequencyScalarComponent),
                    entity => entity.FrequencyScalarComponent,
                    (entity, scalarComponent) => entity.FrequencyScalarComponent = scalarComponent,
                    true)
            },
            id => new Mpc4g2FrequencyLineDomainDataEntity(id),
            Mpc4g2StaticDomainDataEntity.PersistanceDefinition
        );

        #region Properties
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2FrequencyLineDataEntity;

        /// <summary>
        /// The amplitude value stays the primary dimension; frequency is the secondary one, handled
        /// explicitly below.
        /// </summary>
        protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Value;

        public Mpc4g2FrequencyFixedLimitsAlarm FrequencyFixedLimitsAlarm
        {
            get => GetValue<Mpc4g2FrequencyFixedLimitsAlarm>();
            set => SetValue(value);
        }

        public Mpc4g2ScalarComponent FrequencyScalarComponent
        {
            get => GetValue<Mpc4g2ScalarComponent>();
            // The private setter is still reachable from the persistence definition's lambda,
            // which is how a loaded entity gets its component.
            private set => SetValue(value);
        }

        public override DataType DataType => DataType.FrequencyLine;

        public override global::ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// A fresh list is built on each read, holding the base alarms followed by the amplitude
        /// and then the frequency limits alarm, so callers never change the base collection.
        /// </summary>
        public override IEnumerable<IAlarm> SpecificAlarms
        {
            get
            {
                var inherited = new List<IAlarm>(base.SpecificAlarms);
                AmplitudeFixedLimitsAlarm.DoIfNotNull(inherited.Add);
                FrequencyFixedLimitsAlarm.DoIfNotNull(inherited.Add);

                return inherited;
            }
        }

        /// <summary>
        /// Yields null when the entity has no owner yet, since the default quantity comes from the
        /// owner.
        /// </summary>
        public PhysicalQuantity FrequencyPhysicalQuantity =>
            EntityOwner?.GetDefaultPhysicalQuantity(ScalarComponentDimension.Frequency, this);

        public PhysicalValue FrequencyMaxFullDisplayValue =>
            GetDefaultMaxFullDisplayValue(ScalarComponentDimension.Frequency);

        public PhysicalValue FrequencyMinFullDisplayValue =>
            GetDefaultMinFullDisplayValue(ScalarComponentDimension.Frequency);
        #endregion

        /// <summary>
        /// Amplitude comes first and frequency second, matching the index 1 given to the frequency
        /// component at creation.
        /// </summary>
        public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent, FrequencyScalarComponent };

        internal Mpc4g2FrequencyLineDomainDataEntity()
        {
        }

        /// <summary>
        /// Used by the persistence factory; it skips InitializeScalarComponents because the stored
        /// component is set afterwards.
        /// </summary>
        internal Mpc4g2FrequencyLineDomainDataEntity(Guid id)
            : base(id)
        {
        }

        public Mpc4g2FrequencyLineDomainDataEntity(
            IDomainParameters domainParameters)
            : base(domainParameters)
        {
            InitializeScalarComponents();
        }

        /// <inheritdoc />
        public override DataAndOutputType OutputType
        {
            // The output type is fixed, and the setter throws away any value, so assigning it has
            // no effect.
            get => DataAndOutputType.FrequencyLineAmplitudeFrequency;
// ReSharper disable once ValueParameterNotUsed
            set { }
        }

        #region AlarmsOwner
        /// <summary>
        /// The base class gets the first chance; only when it has no alarm for the dimension is
        /// Frequency checked, returning true only if a frequency alarm is set; every other
        /// dimension yields false with a null alarm.
        /// </summary>
        public override bool TryGetAlarm(ScalarComponentDimension dimension, out Mpc4g2FixedLimitsAlarm alarm)
        {
            if (base.TryGetAlarm(dimension, out alarm))
                return true;

            if (dimension == ScalarComponentDimension.Frequency)
            {
                alarm = FrequencyFixedLimitsAlarm;
                return alarm != null;
            }

            alarm = null;
            return false;
        }
        #endregion

        #region IRenewIdAble members
        /// <summary>
        /// Renews the inherited ids first, then the frequency alarm's if one exists.
        /// </summary>
        public override void RenewIds()
        {
            base.RenewIds();
            FrequencyFixedLimitsAlarm?.RenewIds();
        }
        #endregion

        /// <summary>
        /// Initialize the scalar components.
        /// </summary>
        private void InitializeScalarComponents()
        {
            // Index 1 places this component after the amplitude component in the dimension order.
            FrequencyScalarComponent = new Mpc4g2ScalarComponent(1, ScalarComponentDimension.Frequency);
        }
    }
}
