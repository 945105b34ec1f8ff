/*
 * Describes a waveform data entity in a configuration tree. It reads its owner, point count,
 * sampling settings, physical quantity and processing block from the owner node found through the
 * stored "EntityOwner" value. It exposes a minimum and maximum full display range that falls back
 * to owner-computed defaults unless custom values are switched on and set. It keeps the stored
 * custom range in step with the physical quantity when the parent chain or the quantity changes.
 * It adds validation rules so that custom values share one unit and the minimum is below the
 * maximum. The static constructor builds the persistence definition for the flag and the two
 * custom values.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), "DataEntityDefaultName_Waveform")]
    public class Mpc4g2WaveformDataEntity : Mpc4g2DataEntity, IMpc4g2WaveformDataEntity, IMpc4g2DynamicDataEntity, IDynamicDataEntity, IWaveformDataEntity, IStandardWaveformDataEntity, ICustomFullDisplayRangeDataEntity
    {
        /// <summary>
        /// Backing field for the single sub-entity, created on first use by the
        /// WaveformPointDataEntity getter and then returned by SubEntities and GetSubDataEntity.
        /// </summary>
        private WaveformPointDataEntity _waveformPointDataEntity;
        public static readonly PersistedElementDefinition<Mpc4g2WaveformDataEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2WaveformDataEntity;

        /// <summary>
        /// With no parent, or any parent that is not a protection section, the domain is
        /// Monitoring.
        /// </summary>
        public override DataDomain DataDomain => (Parent is IMpc4g2ProtectionConfigurationSection) ? DataDomain.Protection : DataDomain.Monitoring;

        /// <summary>
        /// Read from the property store by name; the attribute declares that the value follows
        /// changes to Parent.
        /// </summary>
        [DependsOnProperty("Parent")]
        public IMpc4g2WaveformDataEntityOwner EntityOwner => GetValue<IMpc4g2WaveformDataEntityOwner>("EntityOwner");

        public WaveformPointDataEntity WaveformPointDataEntity
        {
            get
            {
                // The sub-entity is built once with this entity as its constructor argument, so
                // every later read returns the same instance.
                if (_waveformPointDataEntity == null)
                {
                    _waveformPointDataEntity = new WaveformPointDataEntity(this);
                }
                return _waveformPointDataEntity;
            }
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Yields -1 when there is no owner, instead of a point count.
        /// </summary>
        public int PointCount => EntityOwner?.PointCount ?? (-1);

        /// <summary>
        /// Null when there is no owner or when the owner's sampling settings are not the Mpc4g2
        /// type.
        /// </summary>
        public Mpc4g2SamplingSettings Sampling => ((ISamplingSettingsOwner)EntityOwner)?.Sampling as Mpc4g2SamplingSettings;

        ISamplingSettings IDynamicDataEntity.Sampling => Sampling;

        PhysicalValue IWaveformDataEntity.SamplingDuration
        {
            get
            {
                // A zero rate returns null, so the division below is never reached with a zero
                // divisor.
                if (object.Equals(Sampling.Rate, 0f))
                {
                    return null;
                }
                Unit unit;
                // The unit follows the sampling mode: seconds for fixed frequency, revolutions of
                // tracked time for order tracking; other modes throw.
                switch (Sampling.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        unit = SystemUnitsProvider.Units.Second;
                        break;
                    case SamplingMode.OrderTracked:
                        unit = SystemUnitsProvider.Units.TrackedTimeRevolution;
                        break;
                    default:
                        throw new NotSupportedException();
                }
                // The duration is the point count over the rate; for example, 2048 points at a
                // rate of 1024 in fixed-frequency mode gives 2 seconds.
                return new PhysicalValue(PointCount / Sampling.Rate, unit, true);
            }
        }

        public override DataType DataType => DataType.Waveform;

        public override PhysicalQuantity PhysicalQuantity => ((IMpc4g2DataEntityDomainOwner)EntityOwner)?.PhysicalQuantity;

        /// <summary>
        /// There is no rectifier, so null is what DefaultMinFullDisplayValue passes to the owner.
        /// </summary>
        public override Rectifier MeasuredDataRectifier => null;

        /// <summary>
        /// A new one-element array is built on each read, and that read creates the sub-entity if
        /// it does not exist yet.
        /// </summary>
        public override IEnumerable<IDataEntity> SubEntities => new WaveformPointDataEntity[1] { WaveformPointDataEntity };

        public SensorOrientationValue SensorOrientation => ProcessingBlock?.InputChannel?.SensorOrientation;

        /// <summary>
        /// Both defaults are computed by the owner from this entity; the minimum also receives the
        /// null rectifier.
        /// </summary>
        public PhysicalValue DefaultMaxFullDisplayValue => EntityOwner.GetMaxFullDisplayValue(this);

        public PhysicalValue DefaultMinFullDisplayValue => EntityOwner.GetMinFullDisplayValue(this, MeasuredDataRectifier);

        /// <summary>
        /// The upper frequency bound is the bandwidth of the owner's sampling settings, or null
        /// with no owner.
        /// </summary>
        public PhysicalValue FrequencyMaxFullDisplayValue => ((ISamplingSettingsOwner)EntityOwner)?.Sampling.BandwidthPhysicalValue;

        public PhysicalValue FrequencyMinFullDisplayValue
        {
            get
            {
                // The lower frequency bound is always zero, in hertz or in orders to match the
                // sampling mode; it is null with no owner, and other modes throw.
                if (EntityOwner != null)
                {
                    switch (EntityOwner.Sampling.Mode)
                    {
                        case SamplingMode.FixedFrequency:
                            return new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz, true);
                        case SamplingMode.OrderTracked:
                            return new PhysicalValue(0f, SystemUnitsProvider.Units.Orders, true);
                        default:
                            throw new NotSupportedException();
                    }
                }
                return null;
            }
        }

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities), "UseCustomFullDisplayRange")]
        public bool UseCustomFullDisplayValues
        {
            get
            {
                return GetValue<bool>("UseCustomFullDisplayValues");
            }
            set
            {
                SetValue(value, "UseCustomFullDisplayValues");
            }
        }

        [DependsOnProperty("UseCustomFullDisplayValues")]
        [DependsOnProperty("DefaultMaxFullDisplayValue")]
        [DependsOnProperty("CustomMaxFullDisplayValue")]
        public PhysicalValue MaxFullDisplayValue
        {
            get
            {
                // The custom maximum is used only when the flag is on and a custom value exists;
                // for example, the flag on with no custom maximum still yields the default.
                if (!UseCustomFullDisplayValues || !(CustomMaxFullDisplayValue != null))
                {
                    return DefaultMaxFullDisplayValue;
                }
                return CustomMaxFullDisplayValue;
            }
        }

        [DependsOnProperty("UseCustomFullDisplayValues")]
        [DependsOnProperty("DefaultMinFullDisplayValue")]
        [DependsOnProperty("CustomMinFullDisplayValue")]
        public PhysicalValue MinFullDisplayValue
        {
            get
            {
                // This uses the same fallback as the maximum, so a set custom minimum with the
                // flag off is ignored.
                if (!UseCustomFullDisplayValues || !(CustomMinFullDisplayValue != null))
                {
                    return DefaultMinFullDisplayValue;
                }
                return CustomMinFullDisplayValue;
            }
        }

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities), "CustomMinimumFullDisplayRangeValue")]
        public PhysicalValue CustomMinFullDisplayValue
        {
            get
            {
                return GetValue<PhysicalValue>("CustomMinFullDisplayValue");
            }
            set
            {
                SetValue(value, "CustomMinFullDisplayValue");
            }
        }

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities), "CustomMaximumFullDisplayRangeValue")]
        public PhysicalValue CustomMaxFullDisplayValue
        {
            get
            {
                return GetValue<PhysicalValue>("CustomMaxFullDisplayValue");
            }
            set
            {
                SetValue(value, "CustomMaxFullDisplayValue");
            }
        }

        /// <summary>
        /// Creates an entity with no id.
        /// </summary>
        internal Mpc4g2WaveformDataEntity()
        {
        }

        /// <summary>
        /// Used by the persistence factory in the static constructor to recreate an entity with its
        /// stored id.
        /// </summary>
        internal Mpc4g2WaveformDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Maps the mode to the same time kinds that SamplingDuration uses for its units: plain
        /// time or tracked time.
        /// </summary>
        PhysicalQuantity IWaveformDataEntity.GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Time;
                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
                default:
                    throw new NotSupportedException();
            }
        }

        public override T GetSubDataEntity<T>(Guid subId)
        {
            // Only the sub-entity's own id matches; any other id returns null. Reading
            // WaveformPointDataEntity here creates the sub-entity if needed.
            if (!(subId == WaveformPointDataEntity.SubId))
            {
                return null;
            }
            return WaveformPointDataEntity as T;
        }

        public override string GetDefaultName()
        {
            return ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_Waveform;
        }

        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet validationRules = base.GetValidationRules();

            var customFullDisplayValueValidationRules = new List<IValidationRule>();

            // The unit-equality result is compared with true, and the rule runs only when both
            // custom values are set; a mismatch is reported as an ActivationError.
            customFullDisplayValueValidationRules.Add(new ValueComparisonValidationRule<Mpc4g2WaveformDataEntity>(
                ValidationResultLevel.ActivationError,
                de => de.CustomMinFullDisplayValue.Unit.Equals(de.CustomMaxFullDisplayValue.Unit),
                de => true,
                ValueComparisonType.Equals,
                _ => ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities.CustomFullDisplayRangeValuesShouldHaveTheSameUnit,
                de => de.CustomMinFullDisplayValue != null && de.CustomMaxFullDisplayValue != null,
                null));

            // The min-below-max rule runs only when both custom values are set and share a unit,
            // so values in different units are never compared and a unit mismatch is reported only
            // by the first rule.
            customFullDisplayValueValidationRules.Add(new ValueComparisonValidationRule<Mpc4g2WaveformDataEntity>(
                ValidationResultLevel.ActivationError,
                de => de.CustomMinFullDisplayValue,
                de => de.CustomMaxFullDisplayValue,
                ValueComparisonType.Less,
                _ => ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities.CustomMinFullDisplayRangeValueShouldLessThanCustomMaxFullDisplayRangeValue,
                de => de.CustomMinFullDisplayValue != null && de.CustomMaxFullDisplayValue != null && de.CustomMinFullDisplayValue.Unit.Equals(de.CustomMaxFullDisplayValue.Unit),
                null));

            // Combines the two custom rules with the base rules, keyed by the runtime type.
            return new ValidationRuleSet(GetType(), customFullDisplayValueValidationRules, validationRules);
        }

        public override void HandleParentChainChanged()
        {
            // Updates the stored custom range for the new parent chain before the base class
            // handles the change.
            UpdateFullDisplayRange();
            base.HandleParentChainChanged();
        }

        protected override T GetProcessingBlock<T>()
        {
            return ((IMpc4g2DataEntityOwner)EntityOwner)?.ProcessingBlock as T;
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // Contributes the owner as this entity's parent, passing parents.Add to DoIfNotNull on
            // the owner.
            EntityOwner.DoIfNotNull(parents.Add);
        }

        protected override void FillMetaData(MetaDataCollection collection)
        {
            base.FillMetaData(collection);
            // Adds sampling mode, bandwidth and waveform resolution to the metadata collected by
            // the base class.
            collection.Add(Mpc4g2MetaData.SamplingMode);
            collection.Add(Mpc4g2MetaData.Bandwidth);
            collection.Add(Mpc4g2MetaData.WaveformResolution);
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            // A quantity change resets the stored range to the defaults only while custom values
            // are off, so values the user chose are kept.
            if (propertyName == "PhysicalQuantity" && !UseCustomFullDisplayValues)
            {
                ResetFullDisplayRange();
            }
        }

        private void UpdateFullDisplayRange()
        {
            // Runs only when there is a quantity. It passes each current custom value, the
            // quantity and a lambda that returns the matching default; the lambda ignores its
            // argument.
            if (PhysicalQuantity != null)
            {
                CustomMinFullDisplayValue = GetMatchingPhysicalValue(CustomMinFullDisplayValue, PhysicalQuantity, (PhysicalQuantity) => DefaultMinFullDisplayValue);
                CustomMaxFullDisplayValue = GetMatchingPhysicalValue(CustomMaxFullDisplayValue, PhysicalQuantity, (PhysicalQuantity) => DefaultMaxFullDisplayValue);
            }
        }

        private void ResetFullDisplayRange()
        {
            // Passes null as the current value, so the result depends only on the quantity and the
            // default lambda. Unlike UpdateFullDisplayRange, this also runs when PhysicalQuantity
            // is null.
            CustomMinFullDisplayValue = GetMatchingPhysicalValue(null, PhysicalQuantity, (PhysicalQuantity) => DefaultMinFullDisplayValue);
            CustomMaxFullDisplayValue = GetMatchingPhysicalValue(null, PhysicalQuantity, (PhysicalQuantity) => DefaultMaxFullDisplayValue);
        }

        static Mpc4g2WaveformDataEntity()
        {
            // Each persisted property pairs a name with a getter and a setter delegate; loading
            // restores values through the public setters.
            var persistedPropertyDefinitions = new ObjectDefinition<Mpc4g2WaveformDataEntity, bool>("UseCustomFullDisplayValues", (Mpc4g2WaveformDataEntity dataEntity) => dataEntity.UseCustomFullDisplayValues, delegate (Mpc4g2WaveformDataEntity dataEntity, bool useCustomFullDisplayValues)
            {
                dataEntity.UseCustomFullDisplayValues = useCustomFullDisplayValues;
            }, true);

            var objectDefinition = new ObjectDefinition<Mpc4g2WaveformDataEntity, PhysicalValue>("CustomMinFullDisplayValue", (Mpc4g2WaveformDataEntity dataEntity) => dataEntity.CustomMinFullDisplayValue, delegate (Mpc4g2WaveformDataEntity dataEntity, PhysicalValue customMinFullDisplayValue)
            {
                dataEntity.CustomMinFullDisplayValue = customMinFullDisplayValue;
            }, true);

            var objectDefinition2 = new ObjectDefinition<Mpc4g2WaveformDataEntity, PhysicalValue>("CustomMaxFullDisplayValue", (Mpc4g2WaveformDataEntity dataEntity) => dataEntity.CustomMaxFullDisplayValue, delegate (Mpc4g2WaveformDataEntity dataEntity, PhysicalValue customMaxFullDisplayValue)
            {
                dataEntity.CustomMaxFullDisplayValue = customMaxFullDisplayValue;
            }, true);

            // The element definition lists the three property definitions, recreates entities
            // through the Guid constructor, and chains to the base entity definition so the
            // inherited properties are persisted as well.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2WaveformDataEntity>("Mpc4g2WaveformDataEntity", new IPropertyDefinition<Mpc4g2WaveformDataEntity>[3] { persistedPropertyDefinitions, objectDefinition, objectDefinition2 }, (Guid id) => new Mpc4g2WaveformDataEntity(id), Mpc4g2DataEntity.PersistanceDefinition, null);
        }
    }
}
