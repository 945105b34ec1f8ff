/*
 * Defines a persisted scalar data entity that takes one amplitude value from a demodulation
 * provider, shaped by a replaceable domain parameters object. By default that object is a set of
 * frequency-domain harmonics parameters with a band RMS rectifier. Property values go through the
 * base class's GetValue/SetValue store, and HandleAfterNewValueSet keeps the fixed-limits alarm's
 * physical quantity and the PropertyChanged subscription matched to the current domain parameters.
 * Validation adds count rules for harmonics and sidebands, requires the provider's spectrum not to
 * be disabled, and requires a speed reference when tracked-frequency units are used. A static
 * constructor builds the persistence definition, chained to the base class's definition, which
 * recreates instances through the private Guid constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Localization.Packages.Demodulation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using DataEntitiesIDataEntity = ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
    public class DemodulationExtractionScalarDataEntity : DemodulationScalarDataEntity, IDomainStaticDataEntity
    {

        /// <summary>
        /// Assigned once in the static constructor and also returned by ElementDefinition for this
        /// type.
        /// </summary>
        public static readonly PersistedElementDefinition<DemodulationExtractionScalarDataEntity> PersistanceDefinition;

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => DemodulationConfigurationNodeTypeProvider.DemodulationExtractionScalarDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Replacing this value moves the PropertyChanged subscription from the old parameters
        /// object to the new one in HandleAfterNewValueSet.
        /// </summary>
        public IDomainParameters DomainParameters
        {
            get => GetValue<IDomainParameters>(nameof(DomainParameters));
            set => SetValue(value, nameof(DomainParameters));
        }

        /// <inheritdoc />
        public override Rectifier MeasuredDataRectifier => DomainParameters?.Rectifier;

        IStaticDataEntityOwner IDomainStaticDataEntity.EntityOwner => DemodulationProvider as IStaticDataEntityOwner;

        DataAndOutputType IDomainStaticDataEntity.OutputType => DataAndOutputType.ScalarAmplitude;

        /// <summary>
        /// When no domain parameters are set, the entity reports the time domain.
        /// </summary>
        DataEntityDomain IDomainStaticDataEntity.DataEntityDomain => DomainParameters?.DataEntityDomain ?? DataEntityDomain.TimeDomain;

        int IDomainStaticDataEntity.IntegrationCount => 0;

        public ushort MeasurementOutputNumber
        {
            get => GetValue<ushort>(nameof(MeasurementOutputNumber));
            set => SetValue(value, nameof(MeasurementOutputNumber));
        }

        public ServerFixedLimitsAlarm AmplitudeFixedLimitsAlarm
        {
            get => GetValue<ServerFixedLimitsAlarm>(nameof(AmplitudeFixedLimitsAlarm));
            set => SetValue(value, nameof(AmplitudeFixedLimitsAlarm));
        }

        /// <summary>
        /// A value that is not a ServerFixedLimitsAlarm becomes null through the "as" cast, so
        /// assigning through the interface clears the alarm instead of throwing.
        /// </summary>
        IAmplitudeFixedLimitsAlarm IAlarmStaticDataEntity.AmplitudeFixedLimitsAlarm { get => AmplitudeFixedLimitsAlarm; set => AmplitudeFixedLimitsAlarm = value as ServerFixedLimitsAlarm; }

        /// <inheritdoc />
        public override IEnumerable<IAlarm> Alarms => AmplitudeFixedLimitsAlarm == null ? base.Alarms : base.Alarms.Union(new[] { AmplitudeFixedLimitsAlarm });

        /// <inheritdoc />
        public override IEnumerable<ILantariaEntity> SourceEntities => new[] { DemodulationProvider?.SourceWaveform };

        /// <summary>
        /// The default instance gets harmonics parameters built from the band RMS rectifier of the
        /// frequency domain, which is also what MeasuredDataRectifier then reports.
        /// </summary>
        public DemodulationExtractionScalarDataEntity()
            : this(new FrequencyDomainHarmonicsParameters(SystemRectifierProvider.FrequencyDomain.BandRms.Rms))
        {
        }

        /// <summary>
        /// Used only by the persistence factory. It sets neither DomainParameters nor the alarm, so
        /// both come back through the property definitions when an instance is restored.
        /// </summary>
        private DemodulationExtractionScalarDataEntity(Guid id)
            : base(id)
        {
        }

        public DemodulationExtractionScalarDataEntity(IDomainParameters domainParameters)
        {
            // DomainParameters is assigned before the alarm, so the alarm's handler in
            // HandleAfterNewValueSet can already read DomainParameters?.PhysicalQuantity.
            DomainParameters = domainParameters;
            // The alarm starts disabled, but event generation is left on, so enabling the alarm
            // later is enough to produce events.
            AmplitudeFixedLimitsAlarm = new ServerFixedLimitsAlarm
            {
                IsDisabled = true,
                IsEventGenerationDisabled = false
            };
        }

        /// <inheritdoc />
        public override ValidationRuleSet GetValidationRules()
        {
            var parentValidationRuleSet = base.GetValidationRules();
            // Each rule applies only when the predicate finds FrequencyDomainHarmonicsParameters,
            // which guards the casts. Both failures are activation errors: for example, Harmonics
            // = 0 fails the ">= 1" rule, and SideBands = -1 fails the ">= 0" rule.
            var validationRules = new List<IValidationRule>
            {
                new ValueComparisonValidationRule<DemodulationExtractionScalarDataEntity>(ValidationResultLevel.ActivationError,
                    e => ((FrequencyDomainHarmonicsParameters)e.DomainParameters).Harmonics,
                    _ => 1,
                    ValueComparisonType.GreaterOrEquals,
                    null,
                    e => e.DomainParameters is FrequencyDomainHarmonicsParameters,
                    e => ((FrequencyDomainHarmonicsParameters)e.DomainParameters).Harmonics),
                new ValueComparisonValidationRule<DemodulationExtractionScalarDataEntity>(ValidationResultLevel.ActivationError,
                    e => ((FrequencyDomainHarmonicsParameters)e.DomainParameters).SideBands,
                    _ => 0,
                    ValueComparisonType.GreaterOrEquals,
                    null,
                    e => e.DomainParameters is FrequencyDomainHarmonicsParameters,
                    e => ((FrequencyDomainHarmonicsParameters)e.DomainParameters).SideBands)
            };

            // Chaining to the parent set keeps the base class's rules in force alongside these
            // two.
            return new ValidationRuleSet(GetType(), validationRules, parentValidationRuleSet);
        }

        /// <inheritdoc />
        public override string GetDefaultName()
        {
            // If the naming factory lookup yields null, string.Format inserts an empty string for
            // the null argument.
            return string.Format(Localization.Packages.Demodulation.Demodulation.DefaultName_Env_DataEntity, DataEntityNamingFactoryFactory.GetFactory(this)?.CreateDefaultName(this));
        }

        /// <inheritdoc />
        public override void HandleParentChainChanged()
        {
            // The alarm is refreshed with the entity's PhysicalQuantity before the base class
            // handles the new parent chain.
            AmplitudeFixedLimitsAlarm?.Update(PhysicalQuantity);
            base.HandleParentChainChanged();
        }

        /// <inheritdoc />
        PhysicalQuantity IDomainStaticDataEntity.GetDefaultPhysicalQuantity()
        {
            // Only the provider is null-checked, and SourceWaveform is dereferenced directly.
            return DemodulationProvider?.SourceWaveform.PhysicalQuantity;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // ComparisonValidator with Equal false means the check passes only while the
            // provider's spectrum is not disabled. The result is keyed on the joined name
            // "DomainParametersSideBandsAt".
            this.ValidateProperty(_ => DemodulationProvider.Spectrum.IsDisabled, ValidationResultLevel.ActivationError, DemodulationValidationResultMessageProvider.DemodulationSpectrumEnabled,
                nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + nameof(FrequencyDomainHarmonicsParameters.SideBandsAt),
                new ComparisonValidator<DemodulationExtractionScalarDataEntity, bool>(ComparisonOperator.Equal, false), results);

            if (DomainParameters is FrequencyDomainHarmonicsParameters frequencyDomainHarmonicsParameters)
            {
                // A null unit or units group compares unequal, so the speed-reference check runs
                // only when SideBandsAt or MainFrequency really uses tracked-frequency units.
                if (SystemUnitsProvider.UnitsGroups.TrackedFrequency.Equals(frequencyDomainHarmonicsParameters.SideBandsAt?.Unit?.UnitsGroup) ||
                    SystemUnitsProvider.UnitsGroups.TrackedFrequency.Equals(frequencyDomainHarmonicsParameters.MainFrequency?.Unit?.UnitsGroup))
                {
                    this.ValidateProperty(_ => DemodulationProvider.SpeedReference, ValidationResultLevel.ActivationError, DemodulationValidationResultMessageProvider.SpeedReferenceNotNull,
                        nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + nameof(FrequencyDomainHarmonicsParameters.SideBandsAt),
                        new NotNullValidator<DemodulationExtractionScalarDataEntity, IScalarDataEntity>(), results);
                }
                // This node-level check requires Harmonics >= 0 and reports it under the Harmonics
                // property name.
                this.ValidateProperty(e => ((FrequencyDomainHarmonicsParameters)e.DomainParameters).Harmonics, ValidationResultLevel.ActivationError,
                    nameof(FrequencyDomainHarmonicsParameters.Harmonics),
                     new ComparisonValidator<DemodulationExtractionScalarDataEntity, int>(ComparisonOperator.GreaterOrEquals, 0),
                     results);
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            // The alarm is exposed as a child configuration node only when one is set.
            AmplitudeFixedLimitsAlarm?.DoIfNotNull(children.Add);
        }


        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // The base class handles the change first, then this switch reacts only to the two
            // object-valued properties.
            switch (propertyName)
            {
                case nameof(AmplitudeFixedLimitsAlarm):
                    // A newly assigned alarm takes its physical quantity from the current domain
                    // parameters, or null if there are none.
                    AmplitudeFixedLimitsAlarm?.Update(DomainParameters?.PhysicalQuantity);
                    break;
                case nameof(DomainParameters):
                    {
                        // The handler is detached from the old object before it is attached to the
                        // new one. Reassigning the same instance therefore still leaves exactly
                        // one subscription.
                        if (previousValue is IDomainParameters oldDomainParameters)
                        {
                            oldDomainParameters.PropertyChanged -= OnDomainParametersPropertyChanged;
                        }
                        AmplitudeFixedLimitsAlarm?.Update(DomainParameters?.PhysicalQuantity);
                        if (newValue is IDomainParameters newDomainParameters)
                        {
                            newDomainParameters.PropertyChanged += OnDomainParametersPropertyChanged;
                        }
                        
                        // These notifications let bound views refresh the output name, name and
                        // description text after the parameters object is swapped.
                        RaisePropertyChanged("OutputName");
                        RaisePropertyChanged(nameof(DemodulationExtractionScalarDataEntity.Name));
                        RaisePropertyChanged("DescriptionColumnText");

                    }
                    break;
            }
        }

        private void OnDomainParametersPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a PhysicalQuantity change updates the alarm, but every change of the parameters
            // raises Name.
            if (e.PropertyName == nameof(IDomainParameters.PhysicalQuantity))
            {
                // Unlike the other update sites, this call does not null-check the alarm.
                AmplitudeFixedLimitsAlarm.Update(DomainParameters.PhysicalQuantity);
            }
            RaisePropertyChanged(nameof(DemodulationExtractionScalarDataEntity.Name));
        }

        static DemodulationExtractionScalarDataEntity()
        {
            // The type name is used as the persisted element name.
            const string dataEntityTypeName = nameof(DemodulationExtractionScalarDataEntity);
            // Both properties are declared as object definitions that read and write through the
            // public setters, so restoring them runs the same change handling as a normal
            // assignment.
            IPropertyDefinition<DemodulationExtractionScalarDataEntity>[] propertiesDefinitionList =
            [
                new ObjectDefinition<DemodulationExtractionScalarDataEntity, IDomainParameters>(
                    nameof(DemodulationExtractionScalarDataEntity.DomainParameters),
                    dataEntity => dataEntity.DomainParameters,
                    (dataEntity, domainParameters) => dataEntity.DomainParameters = domainParameters,
                    true),
                new ObjectDefinition<DemodulationExtractionScalarDataEntity, ServerFixedLimitsAlarm>(
                    nameof(DemodulationExtractionScalarDataEntity.AmplitudeFixedLimitsAlarm),
                    entity => entity.AmplitudeFixedLimitsAlarm,
                    (entity, v) => entity.AmplitudeFixedLimitsAlarm = v,
                    true),
            ];
            // The parent definition is chained so the base class's persisted properties are stored
            // and restored too. New instances come from the private Guid constructor.
            PersistanceDefinition = new PersistedElementDefinition<DemodulationExtractionScalarDataEntity>(dataEntityTypeName,
                propertiesDefinitionList,
                (id) => new DemodulationExtractionScalarDataEntity(id),
                DemodulationScalarDataEntity.PersistanceDefinition, null);
        }
    }

}
