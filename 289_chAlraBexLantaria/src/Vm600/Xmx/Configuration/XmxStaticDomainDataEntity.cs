namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Common.Configuration;
    using Common.Configuration.DataEntities;
    using Common.Configuration.DataEntities.DomainParameters;
    using Common.Configuration.DataEntities.Factory;
    using Common.Configuration.DataEntitiesOwner;
    using Common.Configuration.ValidationFramework.Rules;
    using Common.Configuration.Validation;
    using Localization.Packages.Vm600;
    using ObjectDefinition.PropertyDefinition;
    using Persistance.Definitions;
    using static SystemUnitsProvider;

    /// <summary>
    /// This class represents static domain data entities configurations.
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.XmxStaticDataEntityWithAmplitude" />
    /// <seealso cref="ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IStaticDataEntity" />
    public abstract class XmxStaticDomainDataEntity : XmxStaticDataEntityWithAmplitude, IDomainStaticDataEntityWithInputProvider
    {
        #region Private fields

        /// <summary>
        /// These limits are in seconds and both ends count as valid, because every rule below
        /// passes true for both inclusive flags. Response time allows 0.1 to 15 s, and decay time
        /// allows 0.1 to 60 s.
        /// </summary>
        private static readonly PhysicalValueRange _responseTimeLimitTrueAverage = new PhysicalValueRange(0.1f, 15, Units.Second);
        private static readonly PhysicalValueRange _responseTimeLimitTrueRms = new PhysicalValueRange(0.1f, 15, Units.Second);
        private static readonly PhysicalValueRange _decayTimeLimitTruePeak = new PhysicalValueRange(0.1f, 60f, Units.Second);
        private static readonly PhysicalValueRange _decayTimeLimitTruePeakPeak = new PhysicalValueRange(0.1f, 60f, Units.Second);
        private IInputChannelOwner _inputProvider;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the domain parameters.
        /// </summary>
        /// <value>
        /// The domain parameters.
        /// </value>
        public IDomainParameters DomainParameters
        {
            get { return GetValue<IDomainParameters>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Gets the persistence definition.
        /// </summary>
        /// <value>
        /// The persistence definition.
        /// </value>
        public new static readonly PersistedElementDefinition<XmxStaticDomainDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<XmxStaticDomainDataEntity>(
                "XmxSdde",
                new IPropertyDefinition<XmxStaticDomainDataEntity>[]
                {
                    new ObjectDefinition<XmxStaticDomainDataEntity, IDomainParameters>(
                        "DomainParameters",
                        dataEntity =>
                            {
                                return dataEntity.DomainParameters;
                            },
                        (dataEntity, domainParameters) => dataEntity.DomainParameters = domainParameters,
                        true)
                },
                XmxStaticDataEntityWithAmplitude.PersistanceDefinition);

        /// <summary>
        /// Gets the reference to the definition.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// The input provider (the item that provides an input for this data entity).
        /// </summary>
        /// <value>
        /// The input provider.
        /// </value>
        public IInputChannelOwner InputProvider
        {
            get
            {
                return _inputProvider;
            }

            set
            {
                _inputProvider = value;
                // The domain parameters are told of the parent-chain change because the input
                // provider moved, even though this entity's own parent chain may be unchanged.
                DomainParameters?.HandleParentChainChanged();
            }
        }

        /// <summary>
        /// Gets the scalar components.
        /// </summary>
        /// <value>
        /// The scalar components.
        /// </value>
        IEnumerable<IScalarComponent> IStaticDataEntity.ScalarComponents
        {
            get
            {
                return ScalarComponents;
            }
        }

        /// <summary>
        /// Gets the name of the data entity domain.
        /// </summary>
        /// <value>
        /// The name of the data entity domain.
        /// </value>
        public DataEntityDomain DataEntityDomain
        {
            get
            {
                // When there are no domain parameters, the entity reports itself as time domain.
                return DomainParameters?.DataEntityDomain ?? DataEntityDomain.TimeDomain;
            }
        }

        /// <summary>
        /// Gets the physical quantity used by this data entity.
        /// </summary>
        /// <value>
        /// The physical quantity.
        /// </value>
        public override PhysicalQuantity PhysicalQuantity
        {
            get { return DomainParameters?.PhysicalQuantity; }
        }

        /// <summary>
        /// Gets the preferred rectifier.
        /// </summary>
        public override Rectifier PreferredRectifier
        {
            get
            {
                return DomainParameters?.Rectifier;
            }

            set
            {
                // The preferred rectifier can only be changed through DomainParameters.Rectifier,
                // so setting it here always throws.
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Vm600.Properties.Resources.CannotChangeDirectlyPreferredRectifier);
            }
        }

        /// <summary>
        /// Gets the measured data rectifier.
        /// </summary>
        public override Rectifier MeasuredDataRectifier
        {
            get
            {
                // The measured rectifier is derived from the configured rectifier, so it can
                // differ from PreferredRectifier. The validation rules use this derived value.
                return XmxRectifierHelper.GetMeasuredRectifier(DomainParameters?.Rectifier);
            }
        }

        /// <summary>
        /// Gets the integration count.
        /// </summary>
        public int IntegrationCount
        {
            get
            {
                // With no domain parameters, the integration count is 0.
                return DomainParameters?.IntegrationCount ?? 0;
            }
        }

        /// <summary>
        /// Gets the static data entity owner.
        /// </summary>
        IStaticDataEntityOwner IDomainStaticDataEntity.EntityOwner
        {
            get
            {
                return GetValue<IStaticDataEntityOwner>();
            }
        }

        /// <summary>
        /// Gets a default minimum displayed value.
        /// </summary>
        public override PhysicalValue DefaultMinFullDisplayValue
        {
            get
            {
                // Without a physical quantity there is no default display value, so null is
                // returned instead of asking the parameters.
                return PhysicalQuantity == null ? null : GetDefaultMinFullDisplayValue(PrimaryScalarComponentDimension);
            }
        }

        /// <summary>
        /// Gets a default maximum displayed value.
        /// </summary>
        public override PhysicalValue DefaultMaxFullDisplayValue
        {
            get
            {
                return PhysicalQuantity == null ? null : GetDefaultMaxFullDisplayValue(PrimaryScalarComponentDimension);
            }
        }

        [DependsOnProperty("Parent")]
        public IStaticDataEntityOwner StaticDataEntityOwner => GetValue<IStaticDataEntityOwner>();

        /// <summary>
        /// Gets a value indicating whether decay time validation rules are applicable to the instance or not.
        /// </summary>
        protected virtual bool AreDecayTimeValidationRulesApplicable
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new instance of the <see cref="XmxStaticDomainDataEntity" /> class.
        /// </summary>
        protected XmxStaticDomainDataEntity()
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="XmxStaticDomainDataEntity" /> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        protected XmxStaticDomainDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmxStaticDomainDataEntity" /> class.
        /// </summary>
        /// <param name="domainParameters">The domain parameters.</param>
        protected XmxStaticDomainDataEntity(IDomainParameters domainParameters)
        {
            DomainParameters = domainParameters;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the default name.
        /// </summary>
        public override string GetDefaultName()
        {
            // This returns null when no naming factory is found for this entity.
            return DataEntityNamingFactoryFactory.GetFactory(this)?.CreateDefaultName(this);
        }

        /// <summary>
        /// Gets the physical quantity for a given physical quantity dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        public override PhysicalQuantity GetPhysicalQuantity(ScalarComponentDimension dimension)
        {
            // Only the primary dimension comes from the domain parameters. Other dimensions, or a
            // missing quantity, fall back to the owner's default, which is null when there is no
            // owner.
            if (dimension == PrimaryScalarComponentDimension && DomainParameters?.PhysicalQuantity != null)
            {
                return DomainParameters.PhysicalQuantity;
            }

            return EntityOwner?.GetDefaultPhysicalQuantity(dimension, this);
        }

        /// <summary>
        /// Handles changes that occurred in the parent chain.
        /// </summary>
        /// <remarks>
        /// This method is called when a change occurred in an object's parent chain.
        /// A change occurs when the configuration node's parent is set or removed, or when a change occurred in the parent chain
        /// of which this configuration node's parent is a part.
        /// </remarks>
        public override void HandleParentChainChanged()
        {
            base.HandleParentChainChanged();

            // Only when the parent is also the input provider are the domain parameters told of
            // the parent-chain change; for any other parent, only the base handling runs here.
            if (Equals(Parent, InputProvider))
            {
                DomainParameters?.HandleParentChainChanged();
            }
        }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns>A <see cref="ValidationRuleSet" />.</returns>
        public override ValidationRuleSet GetValidationRules()
        {
            // Every rule below is a warning, not an error, and each one only runs when its last
            // lambda says it applies. That guard is what keeps the hard casts to
            // FrequencyDomainBandsParameters, TimeDomainParameters or IAveragingDomainParameters
            // from throwing on other parameter types.
            var baseValidationRuleSet = base.GetValidationRules();
            // The band check compares values after ConvertToReference, so a minimum and maximum
            // given in different units are still compared correctly.
            var rules = new List<IValidationRule>
            {
                new ValueComparisonValidationRule<XmxStaticDomainDataEntity> (ValidationResultLevel.Warning,
                    sde => ((FrequencyDomainBandsParameters) sde.DomainParameters).BandRange.MinimumPhysicalValue
                        .ConvertToReference(),
                    sde => ((FrequencyDomainBandsParameters) sde.DomainParameters).BandRange.MaximumPhysicalValue
                        .ConvertToReference(),
                    ValueComparisonType.LessOrEquals,
                    null,
                    sde => sde.DomainParameters is FrequencyDomainBandsParameters,
                    sde => ((FrequencyDomainBandsParameters) sde.DomainParameters).BandRange
                        .MinimumPhysicalValue),

                new RangeValidationRule<XmxStaticDomainDataEntity, PhysicalValue> (ValidationResultLevel.Warning,
                    sde =>
                        ((TimeDomainParameters) sde.DomainParameters).ResponseTime,
                    _responseTimeLimitTrueAverage.MinimumPhysicalValue,
                    _responseTimeLimitTrueAverage.MaximumPhysicalValue,
                    true,
                    true,
                    null,
                    de => (de.DomainParameters as TimeDomainParameters) != null &&
                          de.MeasuredDataRectifier
                              == SystemRectifierProvider.TimeDomain.TrueAverage.Average),

                new RangeValidationRule<XmxStaticDomainDataEntity, PhysicalValue> (ValidationResultLevel.Warning,
                    sde =>
                        ((TimeDomainParameters) sde.DomainParameters).ResponseTime,
                    _responseTimeLimitTrueRms.MinimumPhysicalValue,
                    _responseTimeLimitTrueRms.MaximumPhysicalValue,
                    true,
                    true,
                    null,
                    de => (de.DomainParameters as TimeDomainParameters) != null &&
                          SystemRectifierProvider.TimeDomain.TrueRms.Rms.Definition
                              .Group.Equals(de.MeasuredDataRectifier?.Definition.Group)),

                new RangeValidationRule<XmxStaticDomainDataEntity, PhysicalValue> (ValidationResultLevel.Warning,
                    sde =>
                        ((TimeDomainParameters) sde.DomainParameters).DecayTime,
                    _decayTimeLimitTruePeak.MinimumPhysicalValue,
                    _decayTimeLimitTruePeak.MaximumPhysicalValue,
                    true,
                    true,
                    null,
                    de => (de.DomainParameters as TimeDomainParameters) != null &&
                          de.MeasuredDataRectifier == SystemRectifierProvider.TimeDomain.TruePeak.Peak),

                new RangeValidationRule<XmxStaticDomainDataEntity, PhysicalValue> (ValidationResultLevel.Warning,
                    sde =>
                        ((TimeDomainParameters) sde.DomainParameters).DecayTime, _decayTimeLimitTruePeakPeak.MinimumPhysicalValue,
                    _decayTimeLimitTruePeakPeak.MaximumPhysicalValue,
                    true,
                    true,
                    null,
                    de => de.AreDecayTimeValidationRulesApplicable &&
                          (de.DomainParameters as TimeDomainParameters) != null &&
                          de.MeasuredDataRectifier
                              == SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak),

                new PredicateValidationRule<XmxStaticDomainDataEntity, PhysicalValue> (ValidationResultLevel.Warning,
                    sde =>
                        ((TimeDomainParameters) sde.DomainParameters).ResponseTime,
                    (_, physicalValue) =>
                        (physicalValue.ConvertTo(Units.Millisecond).Value % 100f).AlmostEquals(0),
                    _ => Localization.Packages.Vm600.DataEntities.ResponseTimeShouldBeMultipleOf100Ms,
                    de => (de.DomainParameters as TimeDomainParameters) != null && (SystemRectifierProvider
                                                                                    .TimeDomain.TrueRms.Rms.Definition
                                                                                        .Group.Equals(
                                                                                            de.MeasuredDataRectifier
                                                                                                ?.Definition.Group) ||
                                                                                    de.MeasuredDataRectifier
                                                                                        == SystemRectifierProvider
                                                                                            .TimeDomain.TrueAverage
                                                                                            .Average)),

                new PredicateValidationRule<XmxStaticDomainDataEntity, PhysicalValue> (ValidationResultLevel.Warning,
                    sde =>
                        ((TimeDomainParameters) sde.DomainParameters).DecayTime,
                    (_, physicalValue) =>
                        (physicalValue.ConvertTo(Units.Millisecond).Value % 100f).AlmostEquals(0),
                    _ => Localization.Packages.Vm600.DataEntities.DecayTimeShouldBeMultipleOf100Ms,
                    de => de.AreDecayTimeValidationRulesApplicable && (de.DomainParameters as TimeDomainParameters) != null && (de.MeasuredDataRectifier == SystemRectifierProvider.TimeDomain.TruePeak.Peak ||
                                                                         de.MeasuredDataRectifier
                                                                         == SystemRectifierProvider.TimeDomain
                                                                             .TruePeakPeak.PeakPeak)),

                // Add validation conditions regarding the amount of averages
                new RangeValidationRule<XmxStaticDomainDataEntity, int> (ValidationResultLevel.Warning,
                    sde =>
                        ((IAveragingDomainParameters) sde.DomainParameters).Averaging.Averages,
                    1,
                    100,
                    true,
                    true,
                    null,
                    de => (de.DomainParameters as IAveragingDomainParameters)?.Averaging?.IsEnabled ?? false)
            };

            // The rules here are added on top of the base rule set, not in place of it.
            return new ValidationRuleSet(GetType(), rules, baseValidationRuleSet);
        }

        /// <summary>
        /// Gets the default maximum full-display value for the scalar component.
        /// </summary>
        /// <param name="scalarComponent">The scalar component.</param>
        public override PhysicalValue GetDefaultMaxFullDisplayValue(XmxScalarComponent scalarComponent)
        {
            return GetDefaultMaxFullDisplayValue(scalarComponent.Dimension);
        }

        /// <summary>
        /// Gets the default minimum full-display value for the scalar component.
        /// </summary>
        /// <param name="scalarComponent">The scalar component.</param>
        public override PhysicalValue GetDefaultMinFullDisplayValue(XmxScalarComponent scalarComponent)
        {
            return GetDefaultMinFullDisplayValue(scalarComponent.Dimension);
        }

        /// <summary>
        /// Gets the measured data rectifier.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        internal override Rectifier GetMeasuredDataRectifier(ScalarComponentDimension dimension)
        {
            // Default is treated the same as the primary dimension. Any other dimension has no
            // measured rectifier.
            if (dimension == PrimaryScalarComponentDimension || dimension == ScalarComponentDimension.Default)
            {
                return XmxRectifierHelper.GetMeasuredRectifier(DomainParameters?.Rectifier);
            }

            return null;
        }

        /// <summary>
        /// Returns the default minimum full-display value for the scalar component dimension.
        /// </summary>
        /// <param name="scalarComponentDimension">The scalar component dimension.</param>
        protected virtual PhysicalValue GetDefaultMinFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
        {
            return DomainParameters?.GetDefaultMinFullDisplayValue(scalarComponentDimension);
        }

        /// <summary>
        /// Returns the default maximum full-display value for the scalar component dimension.
        /// </summary>
        /// <param name="scalarComponentDimension">The scalar component dimension.</param>
        protected virtual PhysicalValue GetDefaultMaxFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
        {
            return DomainParameters?.GetDefaultMaxFullDisplayValue(scalarComponentDimension);
        }

        #endregion

        #region Protected methods

        #region Overrides

        /// <summary>
        /// Handles properties actions after a new value is set.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="previousValue">The previous value.</param>
        /// <param name="newValue">The new value.</param>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            switch (propertyName)
            {
                case nameof(Parent):

                    // Setting the parent also sets the input provider. A parent that is not an
                    // IInputChannelOwner clears it to null, and the InputProvider setter then
                    // notifies the domain parameters as well.
                    InputProvider = newValue as IInputChannelOwner;

                    break;

                case nameof(DomainParameters):

                    // The handler is removed from the old parameters before it is added to the new
                    // ones. Without this, a replaced parameter object would keep raising events
                    // into this entity, and setting the same instance again would attach the
                    // handler twice.
                    var previousDomainParameters = previousValue as IDomainParameters;
                    if (previousDomainParameters != null)
                    {
                        previousDomainParameters.PropertyChanged -= OnDomainParametersPropertyChanged;
                    }

                    // The amplitude alarm is updated right after DomainParameters changes, so its
                    // limits follow the new physical quantity. With null parameters it is updated
                    // with a null quantity.
                    AmplitudeFixedLimitsAlarm?.Update(DomainParameters?.PhysicalQuantity);

                    var newDomainParameters = newValue as IDomainParameters;
                    if (newDomainParameters != null)
                    {
                        newDomainParameters.PropertyChanged += OnDomainParametersPropertyChanged;
                    }

                    // The display range is recomputed only after the new handler is attached,
                    // because the default min and max now come from the new parameters.
                    UpdateFullDisplayRange();

                    // These three properties are computed from DomainParameters rather than
                    // stored, so the change has to be raised for them by hand.
                    RaisePropertyChanged(nameof(IntegrationCount));
                    RaisePropertyChanged(nameof(PhysicalQuantity));
                    RaisePropertyChanged(nameof(PreferredRectifier));

                    break;

                case "Amplitude":
                    AmplitudeFixedLimitsAlarm?.Update(DomainParameters?.PhysicalQuantity);

                    break;
            }
        }

        #endregion

        #endregion

        #region Private methods

        private void OnDomainParametersPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a PhysicalQuantity change is handled here. When the rectifier or integration
            // count changes inside the same parameter object, no change is raised for
            // PreferredRectifier or IntegrationCount.
            if (e.PropertyName == nameof(IDomainParameters.PhysicalQuantity))
            {
                RaisePropertyChanged(nameof(PhysicalQuantity));

                // DomainParameters is read without a null check because the event can only come
                // from the instance that is currently subscribed.
                AmplitudeFixedLimitsAlarm?.Update(DomainParameters.PhysicalQuantity);
                UpdateFullDisplayRange();
            }
        }

        #endregion
    }
}
