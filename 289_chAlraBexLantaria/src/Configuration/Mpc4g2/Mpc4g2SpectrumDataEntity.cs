using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Spectrum item for an Mpc4g2 owner. It always reports phase, but never a full spectrum. Its
    /// display range is either the owner's default range or a custom min/max pair that is validated
    /// and adapted when the quantity changes.
    /// </summary>
    public class Mpc4g2SpectrumDataEntity : Mpc4g2DataEntity, IMpc4g2SpectrumDataEntity, ICustomFullDisplayRangeDataEntity
    {
        // ReSharper disable once InconsistentNaming
        private static readonly Rectifier _defaultMeasuredDataRectifier = SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak;

        /// <summary>
        /// Gets the persistance definition of the <see cref="Mpc4g2SpectrumDataEntity"/> class.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SpectrumDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SpectrumDataEntity>(
                name: "MPC4g2SpectrumDataEntity",
                properties:
                    new IPropertyDefinition<Mpc4g2SpectrumDataEntity>[]
                    {
                        new ObjectDefinition<Mpc4g2SpectrumDataEntity, Rectifier>(
                            "PreferredRectifier",
                            spectrumDataEntity => spectrumDataEntity.PreferredRectifier,
                            (spectrumDataEntity, preferredRectifier) =>
                                spectrumDataEntity.PreferredRectifier = preferredRectifier),
                        new ObjectDefinition<Mpc4g2SpectrumDataEntity, bool>("UseCustomFullDisplayValues",
                            dataEntity => dataEntity.UseCustomFullDisplayValues,
                            (dataEntity, useCustomFullDisplayValues) =>
                                dataEntity.UseCustomFullDisplayValues = useCustomFullDisplayValues),
                        new ObjectDefinition<Mpc4g2SpectrumDataEntity, PhysicalValue>("CustomMinFullDisplayValue",
                            dataEntity => dataEntity.CustomMinFullDisplayValue, (dataEntity, customMinFullDisplayValue)
                                => dataEntity.CustomMinFullDisplayValue = customMinFullDisplayValue),
                        new ObjectDefinition<Mpc4g2SpectrumDataEntity, PhysicalValue>("CustomMaxFullDisplayValue",
                            dataEntity => dataEntity.CustomMaxFullDisplayValue, (dataEntity, customMaxFullDisplayValue)
                                => dataEntity.CustomMaxFullDisplayValue = customMaxFullDisplayValue)
                    }, constructorDelegate: id => new Mpc4g2SpectrumDataEntity(id), baseDefinition: Mpc4g2DataEntity.PersistanceDefinition);

        #region Properties

        /// <inheritdoc/>
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SpectrumDataEntity;

        /// <inheritdoc/>
        public override DataDomain DataDomain => Parent is IMpc4g2ProtectionConfigurationSection ? DataDomain.Protection : DataDomain.Measurement;

        /// <summary>
        /// Gets the Mpc4g2 spectrum data entity owner to which this data entity is attached.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public IMpc4g2SpectrumDataEntityOwner EntityOwner => Parent as IMpc4g2SpectrumDataEntityOwner;

        /// <summary>
        /// Gets the total number of lines for all the sub domains used during spectrum/waveform generation.
        /// </summary>
        /// <remarks>This is a global value.</remarks>
        public int LineCount => EntityOwner.LineCount;

        /// <summary>
        /// Gets a value indicating whether the data entity represent a full spectrum or not.
        /// </summary>
        public bool IsFullSpectrum => false;

        /// <inheritdoc/>
        public override DataType DataType => DataType.Spectrum;

        /// <summary>
        /// Gets the dedicated sampling settings for the current spectrum data entity.
        /// </summary>
        public Mpc4g2SamplingSettings Sampling => EntityOwner?.Sampling as Mpc4g2SamplingSettings;

        /// <inheritdoc />
        ISamplingSettings IDynamicDataEntity.Sampling => Sampling;

        /// <inheritdoc/>
        public override PhysicalQuantity PhysicalQuantity => EntityOwner?.PhysicalQuantity;

        /// <inheritdoc/>
        [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.Qualifier))]
        public override Rectifier PreferredRectifier
        {
            // Values are stored through the property store, so change notification follows
            // SetValue and the DependsOnProperty attributes rather than backing fields.
            get => GetValue<Rectifier>();
            set => SetValue(value);
        }

        /// <inheritdoc/>
        public override Rectifier MeasuredDataRectifier => _defaultMeasuredDataRectifier;

        /// <inheritdoc/>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public Rectifier PhasePreferredRectifier => SystemRectifierProvider.Phase.PhaseCosLagAllPositive;

        /// <inheritdoc />
        public Rectifier PhaseMeasuredDataRectifier => SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive;

        /// <summary>
        /// Gets a value indicating whether this spectrum instance has phase or not. Used in conjunction with <see cref="IUniversalSpectrumDataEntityOwner"/>.
        /// </summary>
        public bool HasPhase => true;

        /// <summary>
        /// This returns null when there is no owner. Note that LineCount and
        /// DefaultMaxFullDisplayValue dereference EntityOwner without a null check.
        /// </summary>
        public string WindowTypeInfo => EntityOwner?.WindowType.ToLocalizedString();
        #endregion

        /// <summary>
        /// Gets the minimum value of the full display range for the current data entity.
        /// </summary>
        /// <remarks>
        /// The minimum value of the full display range is not verified by any physical quantity. Use
        /// <see cref="PhysicalValue.Value"/> to access the value, with the unit being
        /// <see cref="PhysicalQuantity"/> default unit.
        /// </remarks>
        public PhysicalValue DefaultMinFullDisplayValue => DefaultMaxFullDisplayValue != null ? new PhysicalValue(0, DefaultMaxFullDisplayValue.Unit) : null;

        /// <summary>
        /// Gets the maximum value of the full display range for the current data entity.
        /// </summary>
        public PhysicalValue DefaultMaxFullDisplayValue => EntityOwner?.GetMaxFullDisplayValue(this, convertToEngineeringUnit: true);

        /// <summary>
        /// Gets the maximum frequency of the full display range for the current spectrum.
        /// </summary>
        public PhysicalValue FrequencyMaxFullDisplayValue => EntityOwner?.Sampling.BandwidthPhysicalValue;

        /// <summary>
        /// Gets the minimum frequency of the full display range for the current spectrum.
        /// </summary>
        public PhysicalValue FrequencyMinFullDisplayValue => EntityOwner == null
                                                                ? null
                                                                : EntityOwner.Sampling.Mode switch
                                                                  {
                                                                      SamplingMode.FixedFrequency  => new PhysicalValue(0, SystemUnitsProvider.Units.Hertz),
                                                                      SamplingMode.OrderTracked => new PhysicalValue(0, SystemUnitsProvider.Units.Orders),
                                                                      _                             => throw new NotSupportedException()
                                                                  };

        /// <summary>
        /// Gets the maximum value of the full display range for the current spectrum if the phase domain is displayed.
        /// </summary>
        public PhysicalValue PhaseMaxFullDisplayValue => SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);

        /// <summary>
        /// Gets the minimum value of the full display range for the current spectrum if the phase domain is displayed.
        /// </summary>
        public PhysicalValue PhaseMinFullDisplayValue => SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);

        /// <inheritdoc />
        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataEntities), nameof(Localization.Packages.Common.DataEntities.UseCustomFullDisplayRange))]
        public bool UseCustomFullDisplayValues
        {
            // When this is set but a custom bound is null, the matching Min/MaxFullDisplayValue
            // falls back to its default, so each bound can fall back on its own.
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets either value of <see cref="CustomMaxFullDisplayValue"/> or
        /// <see cref="DefaultMaxFullDisplayValue"/> depending on whether <see cref="IDynamicDataEntity.UseCustomFullDisplayValues"/> is set.
        /// </summary>
        [DependsOnProperty(nameof(UseCustomFullDisplayValues))]
        [DependsOnProperty(nameof(DefaultMaxFullDisplayValue))]
        [DependsOnProperty(nameof(CustomMaxFullDisplayValue))]
        public PhysicalValue MaxFullDisplayValue =>
            UseCustomFullDisplayValues && CustomMaxFullDisplayValue != null
                ? CustomMaxFullDisplayValue
                : DefaultMaxFullDisplayValue;

        /// <summary>
        /// Gets either value of <see cref="CustomMinFullDisplayValue"/> or
        /// <see cref="DefaultMinFullDisplayValue"/> depending on whether <see cref="IDynamicDataEntity.UseCustomFullDisplayValues"/> is
        /// set.
        /// </summary>
        [DependsOnProperty(nameof(UseCustomFullDisplayValues))]
        [DependsOnProperty(nameof(DefaultMinFullDisplayValue))]
        [DependsOnProperty(nameof(CustomMinFullDisplayValue))]
        public PhysicalValue MinFullDisplayValue => UseCustomFullDisplayValues && CustomMinFullDisplayValue != null
                                                        ? CustomMinFullDisplayValue
                                                        : DefaultMinFullDisplayValue;

        /// <inheritdoc />
        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataEntities), nameof(Localization.Packages.Common.DataEntities.CustomMinimumFullDisplayRangeValue))]
        public PhysicalValue CustomMinFullDisplayValue
        {
            // This may be null, for example before a custom range is entered. The validation rules
            // and the Min/MaxFullDisplayValue getters handle null explicitly.
            get => GetValue<PhysicalValue>();
            set => SetValue(value);
        }

        /// <inheritdoc />
        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataEntities), nameof(Localization.Packages.Common.DataEntities.CustomMaximumFullDisplayRangeValue))]
        public PhysicalValue CustomMaxFullDisplayValue
        {
            // Like the minimum, this may be null. UpdateFullDisplayRange replaces it with the
            // default maximum when it does not match the current physical quantity.
            get => GetValue<PhysicalValue>();
            set => SetValue(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SpectrumDataEntity"/> class.
        /// </summary>
        public Mpc4g2SpectrumDataEntity()
            : this(_defaultMeasuredDataRectifier)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SpectrumDataEntity"/> class.
        /// </summary>
        /// <param name="preferredRectifier">The preferred rectifier for the current instance.</param>
        public Mpc4g2SpectrumDataEntity(Rectifier preferredRectifier)
        {
            // The preferred rectifier is set in all three constructors. The parameterless one and
            // the Guid one both use the same default that MeasuredDataRectifier returns.
            Initialize(preferredRectifier);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SpectrumDataEntity"/> class.
        /// </summary>
        /// <param name="id">the <see cref="Guid"/> of the current instance.</param>
        public Mpc4g2SpectrumDataEntity(Guid id) : base(id)
        {
            // The Guid constructor is the one the persistence definition uses as
            // createInstanceFunc. The default rectifier set here is later overwritten by the
            // persisted PreferredRectifier value.
            Initialize(_defaultMeasuredDataRectifier);
        }

        /// <inheritdoc/>
        public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            // Real-time sampling gives a frequency axis, tachometer sampling gives a tracked
            // (orders) axis. Any other mode throws, the same as in FrequencyMinFullDisplayValue,
            // so a new sampling mode must be added in both places.
            return samplingMode switch
                   {
                       SamplingMode.FixedFrequency => SystemUnitsProvider
                                                     .PhysicalQuantities.Frequency,
                       SamplingMode.OrderTracked => SystemUnitsProvider
                                                       .PhysicalQuantities.TrackedFrequency,
                       _ => throw new NotSupportedException()
                   };
        }

        /// <inheritdoc/>
        public override string GetDefaultName()
        {
            return Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_Spectrum;
        }

        /// <inheritdoc/>
        public override void HandleParentChainChanged()
        {
            // The custom range is adapted before the base handler runs, so the base logic already
            // sees values that match the physical quantity of the new parent chain.
            UpdateFullDisplayRange();

            base.HandleParentChainChanged();
        }

        /// <inheritdoc />
        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are passed into the new set below, so they still apply alongside the
            // two local rules.
            var baseRuleSet = base.GetValidationRules();
            // The unit check only runs when both custom values are set. The comparison check runs
            // only when both are set and share a unit, so a unit mismatch is reported once, not as
            // a second, meaningless comparison error.
            var localRuleList = new List<IValidationRule>
                                {
                                    new ValueComparisonValidationRule<Mpc4g2SpectrumDataEntity>(
                                     ValidationResultLevel.ActivationError,
                                     de => de.CustomMinFullDisplayValue.Unit.Equals(de.CustomMaxFullDisplayValue.Unit),
                                     _ => true,
                                     ValueComparisonType.Equals,
                                     _ => Localization.Packages.Common.DataEntities.CustomFullDisplayRangeValuesShouldHaveTheSameUnit,
                                     de => de.CustomMinFullDisplayValue != null &&
                                           de.CustomMaxFullDisplayValue != null),
                                    new ValueComparisonValidationRule<Mpc4g2SpectrumDataEntity>(
                                     ValidationResultLevel.ActivationError, de => de.CustomMinFullDisplayValue,
                                     de => de.CustomMaxFullDisplayValue,
                                     ValueComparisonType.Less,
                                     _ => Localization.Packages.Common.DataEntities
                                                .CustomMinFullDisplayRangeValueShouldLessThanCustomMaxFullDisplayRangeValue,
                                     de => de.CustomMinFullDisplayValue != null &&
                                           de.CustomMaxFullDisplayValue != null &&
                                           de.CustomMinFullDisplayValue.Unit.Equals(
                                               de.CustomMaxFullDisplayValue.Unit))
                                };
            return new ValidationRuleSet(GetType(), localRuleList, baseRuleSet);
        }

        /// <inheritdoc />
        protected override T GetProcessingBlock<T>()
        {
            // With no owner, or with a processing block of another type, this yields null rather
            // than throwing.
            return EntityOwner?.ProcessingBlock as T;
        }

        /// <inheritdoc/>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // Only the owner is reported as a parent. When there is no owner the list is left as
            // it is.
            EntityOwner.DoIfNotNull(parents.Add);
        }

        protected override void FillMetaData(MetaDataCollection collection)
        {
            // The base metadata is collected first, and the sampling and window entries are then
            // added on top of it.
            base.FillMetaData(collection);
            collection.Add(Mpc4g2MetaData.SamplingMode);
            collection.Add(Mpc4g2MetaData.Bandwidth);
            collection.Add(Mpc4g2MetaData.SpectrumResolution);
            collection.Add(Mpc4g2MetaData.WindowType);
        }

        #region private functions.

        private void Initialize(Rectifier preferredRectifier)
        {
            // This goes through the property setter, so it takes part in the same change tracking
            // as a later assignment.
            PreferredRectifier = preferredRectifier;
        }

        /// <summary>
        /// Updates <see cref="CustomMinFullDisplayValue"/> and <see cref="CustomMaxFullDisplayValue"/> to match physical
        /// quantity <see cref="PhysicalQuantity"/>
        /// </summary>
        private void UpdateFullDisplayRange()
        {
            // With no owner, or an owner that reports no quantity, the custom range is left
            // untouched rather than cleared, so a detached entity keeps its last values until it
            // is attached again.
            if (PhysicalQuantity != null)
            {
                CustomMinFullDisplayValue = GetMatchingPhysicalValue(CustomMinFullDisplayValue, PhysicalQuantity, _ => DefaultMinFullDisplayValue);
                // The max is rewritten after the min, but DefaultMinFullDisplayValue is derived
                // from DefaultMaxFullDisplayValue rather than from the custom max, so swapping
                // these two lines does not change the fallback min. The fallback is only used when
                // the stored value does not fit the new quantity.
                CustomMaxFullDisplayValue = GetMatchingPhysicalValue(CustomMaxFullDisplayValue, PhysicalQuantity, _ => DefaultMaxFullDisplayValue);
            }
        }
        #endregion
    }
}
