/*
 * Defines a frequency-line static domain entity that adds a frequency scalar component beside the
 * amplitude component from its base, which makes two scalar components and two device outputs. The
 * output type is fixed, and the specific alarms extend the base list with the amplitude
 * fixed-limits alarm. The frequency quantity and display range come from owner and base defaults
 * for the frequency dimension. The frequency component is created only by the domain-parameters
 * constructor, or it is restored through the persisted property definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    [LocalizedDisplayName(typeof(DataEntities), nameof(DataEntities.FrequencyLineDataEntity_Name))]
    public class XmxFrequencyLineDomainDataEntity : XmxStaticDomainDataEntity, IXmxFrequencyLineDataEntity
    {
        public static readonly PersistedElementDefinition<XmxFrequencyLineDomainDataEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxFrequencyLineDataEntity;

        protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Amplitude;

        /// <summary>
        /// Two outputs, matching the amplitude and frequency components listed in ScalarComponents.
        /// </summary>
        public override int DeviceOutputCount => 2;

        public XmxScalarComponent FrequencyScalarComponent
        {
            get => GetValue<XmxScalarComponent>();
            private set => SetValue(value);
        }

        public override DataType DataType => DataType.FrequencyLine;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override IEnumerable<IAlarm> SpecificAlarms
        {
            get
            {
                // Copies the base alarms into a new list so adding the amplitude limit alarm does
                // not change the base sequence.
                var alarms = new List<IAlarm>(base.SpecificAlarms);

                // The amplitude fixed-limits alarm is appended through DoIfNotNull after all base
                // alarms.
                AmplitudeFixedLimitsAlarm.DoIfNotNull(alarms.Add);

                return alarms;
            }
        }

        /// <summary>
        /// Null when the entity has no owner.
        /// </summary>
        public PhysicalQuantity FrequencyPhysicalQuantity => EntityOwner?.GetDefaultPhysicalQuantity(ScalarComponentDimension.Frequency, this);

        public PhysicalValue FrequencyMaxFullDisplayValue => GetDefaultMaxFullDisplayValue(ScalarComponentDimension.Frequency);

        public PhysicalValue FrequencyMinFullDisplayValue => GetDefaultMinFullDisplayValue(ScalarComponentDimension.Frequency);

        /// <summary>
        /// Amplitude first, then frequency; the frequency entry is null for an entity built by an
        /// internal constructor until persistence sets it.
        /// </summary>
        public override IEnumerable<XmxScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent, FrequencyScalarComponent };

        public override DataAndOutputType OutputType
        {
            // The output type is fixed, and the setter ignores any value assigned to it.
            get => DataAndOutputType.FrequencyLineAmplitudeFrequency;
            set { }
        }

        /// <summary>
        /// Neither internal constructor creates the frequency component; the id constructor is the
        /// persistence factory, which restores it from stored data.
        /// </summary>
        internal XmxFrequencyLineDomainDataEntity()
        {
        }

        internal XmxFrequencyLineDomainDataEntity(Guid id)
            : base(id)
        {
        }

        public XmxFrequencyLineDomainDataEntity(IDomainParameters domainParameters)
            : base(domainParameters)
        {
            // Only this constructor creates the frequency component, so entities built from domain
            // parameters always start with one.
            InitializeScalarComponents();
        }

        private void InitializeScalarComponents()
        {
            FrequencyScalarComponent = new XmxScalarComponent(1, ScalarComponentDimension.Frequency);
        }

        /// <summary>
        /// Registers the frequency component as a persisted property, with the private setter
        /// reached through the lambda, and chains to the base static domain definition.
        /// </summary>
        static XmxFrequencyLineDomainDataEntity()
        {
            var propertyDefinitions = new IPropertyDefinition<XmxFrequencyLineDomainDataEntity>[]
                                      {
                                          new ObjectDefinition<XmxFrequencyLineDomainDataEntity, XmxScalarComponent>(nameof(FrequencyScalarComponent),
                                                                                                                     entity => entity.FrequencyScalarComponent,
                                                                                                                     (entity, scalarComponent) =>
                                                                                                                     {
                                                                                                                         entity.FrequencyScalarComponent = scalarComponent;
                                                                                                                     },
                                                                                                                     true)
                                      };

            PersistanceDefinition = new PersistedElementDefinition<XmxFrequencyLineDomainDataEntity>(nameof(XmxFrequencyLineDomainDataEntity),
                                                                                                     propertyDefinitions,
                                                                                                     id => new XmxFrequencyLineDomainDataEntity(id),
                                                                                                     XmxStaticDomainDataEntity.PersistanceDefinition);
        }
    }
}
