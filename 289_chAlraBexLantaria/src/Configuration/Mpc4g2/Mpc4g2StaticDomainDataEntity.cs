/*
 * Provides the abstract base for a static data entity whose behaviour depends on a swappable
 * domain parameters object: time domain, frequency bands, single frequency, or parameters with
 * averaging. Physical quantity, rectifier, integration count, data entity domain and default
 * display limits are all read from DomainParameters, and fall back to null, Undefined or 0 while
 * it is unset. Assigning DomainParameters runs the after-set hook, which moves the PropertyChanged
 * subscription from the old object to the new one. The hook also re-syncs the amplitude alarm,
 * refreshes the display range and raises notifications. Validation appends activation-error rules,
 * each gated to one parameter type and rectifier, on top of the base rule set.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
    using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using static ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain;
    using static ch.AlraBex.Lantaria.SystemUnitsProvider.Units;

    /// <summary>
    /// The meaning of the class <see cref="Mpc4g2StaticDomainDataEntity"/> is
    /// a <see cref="Mpc4g2StaticDataEntity"/> applying to a particular domain (time, frequency, ...)
    /// </summary>
    public abstract class Mpc4g2StaticDomainDataEntity : Mpc4g2StaticDataEntity, IDomainStaticDataEntityWithInputProvider
    {
        /// <summary>
        /// The persistance identifier for the property <see cref="DomainParameters"/>.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StaticDomainDataEntity> PersistanceDefinition = new(
            $"Mpc4g2StaticDomainDataEntity",
            new ObjectDefinition<Mpc4g2StaticDomainDataEntity, IDomainParameters>(
                "DomainParameters",
                dataEntity => dataEntity.DomainParameters,
                (dataEntity, domainParameters) => dataEntity.DomainParameters = domainParameters,
                            true),
            parentDefinition: Mpc4g2StaticDataEntity.PersistanceDefinition);
        /// <summary>
        /// Response time window of 0.1 to 15 seconds, applied only when the measured data rectifier
        /// is exactly the true average rectifier.
        /// </summary>
        private static readonly PhysicalValueRange _responseTimeLimitTrueAverage = new(0.1f, 15f, Second);
        /// <summary>
        /// Same window as for true average, but applied to every rectifier whose definition group
        /// matches the true RMS group.
        /// </summary>
        private static readonly PhysicalValueRange _responseTimeLimitTrueRms = new(0.1f, 15f, Second);
        /// <summary>
        /// Decay time window of 0.1 to 60 seconds, applied only to the true peak rectifier.
        /// </summary>
        private static readonly PhysicalValueRange _decayTimeLimitTruePeak = new(0.1f, 60f, Second);
        /// <summary>
        /// Decay time window for the peak-peak rectifier; its rule is additionally switched off
        /// when AreDecayTimeValidationRulesApplicable is false.
        /// </summary>
        private static readonly PhysicalValueRange _decayTimeLimitTruePeakPeak = new(0.1f, 60f, Second);
        /// <summary>
        /// Held in a plain field rather than the value store, so assigning InputProvider through
        /// its setter does not pass through HandleAfterNewValueSet.
        /// </summary>
        private IInputChannelOwner? _inputProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2StaticDomainDataEntity"/> class. 
        /// </summary>
        protected Mpc4g2StaticDomainDataEntity()
        {
            // Only this constructor adds the bad-data-quality flag entity, so an instance built
            // through the Guid constructor starts without it.
            InitializeBooleanEntities();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2StaticDomainDataEntity"/> class.
        /// </summary>
        /// <param name="id">The identifier of this config item.</param>
        protected Mpc4g2StaticDomainDataEntity(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2StaticDomainDataEntity"/> class. 
        /// </summary>
        /// <param name="domainParameters">The DomainParameters.</param>
        protected Mpc4g2StaticDomainDataEntity(IDomainParameters? domainParameters)
            : this()
        {
            // Assigned through the property, after the parameterless constructor has run, so the
            // after-set hook subscribes to the parameters, updates the alarm and recomputes the
            // display range.
            DomainParameters = domainParameters;
        }

        /// <summary>
        /// Gets the domain parameters.
        /// </summary>
        /// <value>The domain parameters.</value>
        public IDomainParameters? DomainParameters
        {
            // Read from the base class value store; the matching SetValue call is what drives
            // HandleAfterNewValueSet for this property.
            get => GetValue<IDomainParameters>();
            set => SetValue(value);
        }

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition
            => PersistanceDefinition;

        /// <summary>
        /// Gets or sets the input provider.
        /// </summary>
        /// <value>The input provider.</value>
        public IInputChannelOwner? InputProvider
        {
            get => _inputProvider;
            set
            {
                // The field is stored before notifying, so the domain parameters see the new
                // provider when they re-evaluate their parent chain.
                _inputProvider = value;
                ((IConfigurationNodeChild?)DomainParameters)?.HandleParentChainChanged();
            }
        }

        /// <summary>
        /// Explicit interface member that exposes the entity's own scalar components through the
        /// interface's IScalarComponent sequence type.
        /// </summary>
        IEnumerable<IScalarComponent> IStaticDataEntity.ScalarComponents => ScalarComponents;

        /// <summary>
        /// Gets the data entity (i.e. MeasurementData) domain.
        /// </summary>
        public DataEntityDomain DataEntityDomain => DomainParameters?.DataEntityDomain ?? DataEntityDomain.Undefined;

        /// <summary>
        /// See <see cref="IDomainStaticDataEntity.PhysicalQuantity"/>.
        /// </summary>
        /// <remarks>
        /// The property may be null when DomainParameters are not set yet. They are set usually shortly after
        /// construction of its owner static data entity.
        /// </remarks>
        public override PhysicalQuantity? PhysicalQuantity => DomainParameters?.PhysicalQuantity;

        /// <summary>
        /// See <see cref="IDomainStaticDataEntity.MeasuredDataRectifier"/>
        /// </summary>
        /// <remarks>
        /// The property may be null when DomainParameters are not set yet. They are set usually shortly after
        /// construction of its owner static data entity.
        /// </remarks>
        public override Rectifier? MeasuredDataRectifier => DomainParameters?.Rectifier;

        /// <summary>
        /// Gets the number of put intergration steps. 
        /// </summary>
        /// <value>
        /// 0: don't integrate at all, 1: 1 integration step, etc.
        /// </value>
        public int IntegrationCount => DomainParameters?.IntegrationCount ?? 0;

        /// <summary>
        /// Explicit interface member that reads the owner through the generic value store.
        /// </summary>
        IStaticDataEntityOwner? IDomainStaticDataEntity.EntityOwner => GetValue<IStaticDataEntityOwner>();

        /// <inheritdoc />
        public override PhysicalValue? DefaultMinFullDisplayValue
            => PhysicalQuantity != null
            ? GetDefaultMinFullDisplayValue(PrimaryScalarComponentDimension)
            : null;

        /// <inheritdoc />
        public override PhysicalValue? DefaultMaxFullDisplayValue
            => PhysicalQuantity != null
            ? GetDefaultMaxFullDisplayValue(PrimaryScalarComponentDimension)
            : null;

        /// <summary>
        /// Gets a flag indicating whether validation rules related to the decay time are applicable.
        /// </summary>
        protected virtual bool AreDecayTimeValidationRulesApplicable => true;

        /// <inheritdoc />
        public override string? GetDefaultName()
            => DataEntityNamingFactoryFactory.GetFactory(this)?.CreateDefaultName(this);

        /// <inheritdoc />
        public override PhysicalQuantity? GetPhysicalQuantity(ScalarComponentDimension dimension)
            => dimension == PrimaryScalarComponentDimension && DomainParameters?.PhysicalQuantity != null
            ? DomainParameters.PhysicalQuantity
            : EntityOwner?.GetDefaultPhysicalQuantity(dimension, this);

        /// <inheritdoc />
        public override void HandleParentChainChanged()
        {
            // The base handling runs first. The notification is forwarded to the domain parameters
            // only when the current parent is the input provider. Equals also returns true when
            // both are null.
            base.HandleParentChainChanged();
            if (Equals(Parent, InputProvider))
            {
                ((IConfigurationNodeChild?)DomainParameters)?.HandleParentChainChanged();
            }
        }

        /// <inheritdoc />
        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are kept and passed as the parent of the new set, so they are
            // evaluated alongside the rules added here.
            ValidationRuleSet base_ = base.GetValidationRules();
            // Each value getter below casts DomainParameters to a concrete parameter type and uses
            // the null-forgiving operator, relying on its isApplicable predicate to check that
            // type first. The frequency rules limit a single frequency to 1 to 100 orders, but
            // only when the owner's spectrum is not the full spectrum, and require a whole number
            // of orders. The band rule checks, in reference units, that the band minimum is at
            // most the maximum, and reports the error on the minimum.
            List<IValidationRule> validationRules = new()
            {
                new RangeValidationRule<Mpc4g2StaticDomainDataEntity, PhysicalValue?>(
                    ValidationResultLevel.ActivationError,

                        _ => ((FrequencyDomainFrequencyParameters?)_.DomainParameters)!.Frequency,
                    new PhysicalValue(1, Orders, convertToReferenceUnit: true),
                    new PhysicalValue(100, Orders, convertToReferenceUnit: true),
                    isApplicable: _ => _.DomainParameters is FrequencyDomainFrequencyParameters
                        && _.EntityOwner is IMpc4g2SpectrumDataEntityOwner spectrumDataEntityOwner
                        && !spectrumDataEntityOwner.Spectrum.IsFullSpectrum),
                new GenericRule<Mpc4g2StaticDomainDataEntity, PhysicalValue?>(
                    ValidationResultLevel.ActivationError,
                    _ => Localization.Packages.Vm600.Mpc4g2.FrequencyNotDecimal,

                        _ => ((FrequencyDomainFrequencyParameters?)_.DomainParameters)!.Frequency,
                    (_, v) => !v!.Value.HasDecimals(),
                    _ => _.DomainParameters is FrequencyDomainFrequencyParameters),
                new ValueComparisonValidationRule<Mpc4g2StaticDomainDataEntity>(
                    ValidationResultLevel.ActivationError,

                        _ => ((FrequencyDomainBandsParameters?)_.DomainParameters)!.BandRange.MinimumPhysicalValue.ConvertToReference(),

                        _ => ((FrequencyDomainBandsParameters?)_.DomainParameters)!.BandRange.MaximumPhysicalValue.ConvertToReference(),
                    ValueComparisonType.LessOrEquals,
                    isApplicable: sde => sde.DomainParameters is FrequencyDomainBandsParameters,
                    propertyChainGetterOverride:
                    _ => ((FrequencyDomainBandsParameters?)_.DomainParameters)!.BandRange.MinimumPhysicalValue),

                new RangeValidationRule<Mpc4g2StaticDomainDataEntity, PhysicalValue?>(
                    ValidationResultLevel.ActivationError,

                        _ => ((TimeDomainParameters?)_.DomainParameters)!.ResponseTime,
                    _responseTimeLimitTrueAverage.MinimumPhysicalValue,
                    _responseTimeLimitTrueAverage.MaximumPhysicalValue,
                    isApplicable: _
                        => _.DomainParameters is TimeDomainParameters
                        && _.MeasuredDataRectifier == TrueAverage.Average),

                new RangeValidationRule<Mpc4g2StaticDomainDataEntity, PhysicalValue?>(
                    ValidationResultLevel.ActivationError,

                        _ => ((TimeDomainParameters?)_.DomainParameters)!.ResponseTime,
                    _responseTimeLimitTrueRms.MinimumPhysicalValue,
                    _responseTimeLimitTrueRms.MaximumPhysicalValue,
                    isApplicable: _
                        => _.DomainParameters is TimeDomainParameters
                        && TrueRms.Rms.Definition.Group.Equals(_.MeasuredDataRectifier?.Definition.Group)),
                new RangeValidationRule<Mpc4g2StaticDomainDataEntity, PhysicalValue?>(
                    ValidationResultLevel.ActivationError,

                        _ => ((TimeDomainParameters?)_.DomainParameters)!.DecayTime,
                    _decayTimeLimitTruePeak.MinimumPhysicalValue,
                    _decayTimeLimitTruePeak.MaximumPhysicalValue,
                    isApplicable: _
                        => _.DomainParameters is TimeDomainParameters
                        && _.MeasuredDataRectifier == TruePeak.Peak),
                new RangeValidationRule<Mpc4g2StaticDomainDataEntity, PhysicalValue?>(
                    ValidationResultLevel.ActivationError,

                        _ => ((TimeDomainParameters?)_.DomainParameters)!.DecayTime,
                    _decayTimeLimitTruePeakPeak.MinimumPhysicalValue,
                    _decayTimeLimitTruePeakPeak.MaximumPhysicalValue,
                    isApplicable: _
                        => _.AreDecayTimeValidationRulesApplicable &&
                        (_.DomainParameters is TimeDomainParameters
                        && _.MeasuredDataRectifier == TruePeakPeak.PeakPeak)),
                new PredicateValidationRule<Mpc4g2StaticDomainDataEntity, PhysicalValue?>(
                    ValidationResultLevel.ActivationError,

                        _ => ((TimeDomainParameters?)_.DomainParameters)!.ResponseTime,
                    (
                        _, v) =>
                            SingleExtension.AlmostEquals((v!).ConvertTo(Millisecond).Value % 100, 0f),
                    _ => Localization.Packages.Vm600.DataEntities.ResponseTimeShouldBeMultipleOf100Ms,
                    _ => _.DomainParameters is TimeDomainParameters
                         && (TrueRms.Rms.Definition.Group.Equals(
                             _.MeasuredDataRectifier?.Definition.Group)
                             || _.MeasuredDataRectifier == TrueAverage.Average)),
                new PredicateValidationRule<Mpc4g2StaticDomainDataEntity, PhysicalValue?>(
                    ValidationResultLevel.ActivationError,

                        _ => ((TimeDomainParameters?)_.DomainParameters)!.DecayTime,
                    (
                        _, v) => SingleExtension.AlmostEquals((v!).ConvertTo(Millisecond).Value % 100, 0f),
                    _ => Localization.Packages.Vm600.DataEntities.DecayTimeShouldBeMultipleOf100Ms,
                    _ => _.AreDecayTimeValidationRulesApplicable &&
                        (_.DomainParameters is TimeDomainParameters
                         && (_.MeasuredDataRectifier == TruePeak.Peak
                             || _.MeasuredDataRectifier == TruePeakPeak.PeakPeak))),
                new RangeValidationRule<Mpc4g2StaticDomainDataEntity, int>(
                    ValidationResultLevel.ActivationError,

                        _ => ((IAveragingDomainParameters?)_.DomainParameters)!.Averaging!.Averages,
                    1,
                    100,
                    isApplicable: _ => _.DomainParameters is IAveragingDomainParameters domainParameters
                        && domainParameters.Averaging?.IsEnabled == true)
            };

            // GetType() keys the rule set by the runtime type, so derived entities get their own
            // set that still chains to base_.
            return new ValidationRuleSet(GetType(), validationRules, base_);
        }

        /// <inheritdoc />
        public override PhysicalValue? GetDefaultMaxFullDisplayValue(Mpc4g2ScalarComponent scalarComponent)
            => GetDefaultMaxFullDisplayValue(scalarComponent.Dimension);

        /// <inheritdoc />
        public override PhysicalValue? GetDefaultMinFullDisplayValue(Mpc4g2ScalarComponent scalarComponent)
            => GetDefaultMinFullDisplayValue(scalarComponent.Dimension);

        /// <inheritdoc />
        internal override Rectifier? GetMeasuredDataRectifier(ScalarComponentDimension dimension)
            => dimension == PrimaryScalarComponentDimension
               || dimension == ScalarComponentDimension.NotSpecified
            ? DomainParameters?.Rectifier
            : null;

        /// <inheritdoc />
        protected virtual PhysicalValue? GetDefaultMinFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
            => DomainParameters?.GetDefaultMinFullDisplayValue(scalarComponentDimension);

        /// <inheritdoc />
        protected virtual PhysicalValue? GetDefaultMaxFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
            => DomainParameters?.GetDefaultMaxFullDisplayValue(scalarComponentDimension);

        /// <inheritdoc />
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // The base reaction runs before the property-specific updates below.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            switch (propertyName)
            {
                // A newly assigned alarm is immediately aligned with the quantity of the current
                // domain parameters, or with null when none are set.
                case nameof(AmplitudeFixedLimitsAlarm):
                    AmplitudeFixedLimitsAlarm?.Update(DomainParameters?.PhysicalQuantity);
                    break;
                case nameof(DomainParameters):
                    // Unsubscribing the old parameters stops their later PhysicalQuantity changes
                    // from updating this entity's alarm.
                    if (previousValue is IDomainParameters previousDomainParameters)
                    {
                        previousDomainParameters.PropertyChanged -= OnDomainParametersPropertyChanged;
                    }

                    // The alarm is re-synced because the physical quantity comes entirely from the
                    // new parameters.
                    AmplitudeFixedLimitsAlarm?.Update(DomainParameters?.PhysicalQuantity);

                    if (newValue is IDomainParameters newDomainParameters)
                    {
                        // Subscribing lets later PhysicalQuantity changes inside the new
                        // parameters keep the alarm in step without a reassignment.
                        newDomainParameters.PropertyChanged += OnDomainParametersPropertyChanged;
                    }

                    // The default full display limits are derived from the domain parameters, so
                    // the range is recomputed whenever they are swapped.
                    UpdateFullDisplayRange();

                    // This notification is raised by a string literal rather than nameof.
                    RaisePropertyChanged("DeactivationPeakPeakTime");
                    RaisePropertyChanged(nameof(PersistanceDefinition));
                    RaisePropertyChanged(nameof(PhysicalQuantity));
                    break;
                // When a value is stored under the InputProvider name, it is copied into the field
                // through the setter, which also notifies the domain parameters of the parent
                // chain change.
                case nameof(InputProvider):
                    InputProvider = newValue as IInputChannelOwner;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Registers the single boolean entity that every instance built through the parameterless
        /// constructor carries.
        /// </summary>
        private void InitializeBooleanEntities()
        {
            // The bad-data-quality flag is appended to whatever BooleanEntities already holds at
            // this point of construction.
            BooleanEntities.Add(new Mpc4g2BadDataQualityFlagBooleanEntity());
        }

        /// <summary>
        /// Handler attached in HandleAfterNewValueSet to the current DomainParameters, and detached
        /// when they are replaced.
        /// </summary>
        private void OnDomainParametersPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only a PhysicalQuantity change is acted on, because the alarm depends on nothing
            // else from the parameters.
            if (e.PropertyName == nameof(IDomainParameters.PhysicalQuantity))
            {
                // Listeners are told the alarm has changed, and then the alarm is updated with the
                // new quantity read back from DomainParameters.
                RaisePropertyChanged(nameof(AmplitudeFixedLimitsAlarm));
                AmplitudeFixedLimitsAlarm.Update(DomainParameters.PhysicalQuantity);
            }
        }
    }
}
