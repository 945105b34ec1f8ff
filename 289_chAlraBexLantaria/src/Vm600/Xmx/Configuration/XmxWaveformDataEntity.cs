/*
 * Configures a time-domain waveform data entity that takes most of its context from the owner
 * reached through its Parent: measurement mode, sampling settings, point count, physical quantity,
 * default display bounds and processing block. The static persistence definition stores only the
 * custom full display range flag and its two bounds, and it chains to the base entity definition.
 * When Parent changes, the PropertyChanged subscription moves from the old owner to the new one,
 * so the owner's sampling-rate changes are re-raised here. After a parent chain change, the custom
 * bounds are refitted to the current physical quantity. A single point sub-entity is created on
 * first use and is the only child exposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using PhysicalQuantity = ch.AlraBex.Lantaria.PhysicalQuantity;
using PhysicalValue = ch.AlraBex.Lantaria.PhysicalValue;
using Unit = ch.AlraBex.Lantaria.Unit;
using SensorOrientationValue = ch.AlraBex.Lantaria.Units.SensorOrientationValue;
using Inv = ch.AlraBex.Lantaria.Localization.Packages.Common;
using Lpd = ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using DataEntities = ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    [LocalizedDisplayName(typeof(Lpd::DataEntities), "DataEntityDefaultName_Waveform")]
    public class XmxWaveformDataEntity : XmxDataEntity, IXmxWaveformDataEntity
    {
        #region Variables
        /// <summary>
        /// Maps a maximum point count to an update interval in milliseconds, in ascending size
        /// order because GetUpdateRate takes the first entry that fits. For example, 6000 points
        /// skips 4096 and matches 8192, giving 200 ms.
        /// </summary>
        private readonly Tuple<int, int>[] _waveformSizeToUpdateRate = 
        {
            new Tuple<int, int>(4096, 100),
            new Tuple<int, int>(8192, 200), 
            new Tuple<int, int>(16384, 500),
            new Tuple<int, int>(32768, 5000) 
        };

        /// <summary>
        /// Backing field for the point sub-entity. It is created once with this entity as its owner
        /// and then reused, so every caller sees the same instance and the same SubId.
        /// </summary>
        private DataEntities::WaveformPointDataEntity _waveformPointDataEntity;

        #endregion

        #region Constructors
        internal XmxWaveformDataEntity()
        {
        }

        internal XmxWaveformDataEntity(Guid id) : base(id)
        {
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Hides the base EntityOwner with the waveform owner type. The value is read from the
        /// value store under its own name, and the attribute ties its change notification to
        /// Parent.
        /// </summary>
        [DependsOnProperty("Parent")]
        public new IXmxWaveformDataEntityOwner EntityOwner => GetValue<IXmxWaveformDataEntityOwner>(nameof(EntityOwner));

        /// <summary>
        /// Without an owner the mode falls back to Unknown instead of throwing.
        /// </summary>
        public override XmxMeasurementMode MeasurementMode => EntityOwner?.MeasurementMode ?? XmxMeasurementMode.Unknown;

        /// <summary>
        /// Created on first access, including when SubEntities is enumerated or GetSubDataEntity is
        /// called.
        /// </summary>
        public DataEntities::WaveformPointDataEntity WaveformPointDataEntity => _waveformPointDataEntity
                                                                                ?? (_waveformPointDataEntity =
                                                                                 new DataEntities::WaveformPointDataEntity(this)
                                                                                );

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #region Static Properties

        public static readonly PersistedElementDefinition<XmxWaveformDataEntity> PersistanceDefinition;

        static XmxWaveformDataEntity()
        {
            // Persists the custom display flag and both custom bounds through getter and setter
            // lambdas. The factory rebuilds an entity with its stored id, and the base
            // XmxDataEntity definition is chained in.
            PersistanceDefinition = new PersistedElementDefinition<XmxWaveformDataEntity>(
                nameof(XmxWaveformDataEntity),
                new IPropertyDefinition<XmxWaveformDataEntity>[]
                {
                    new ObjectDefinition<XmxWaveformDataEntity, bool>(
                        nameof(UseCustomFullDisplayValues), dataEntity => dataEntity.UseCustomFullDisplayValues,
                        (dataEntity, useCustomFullDisplayValues) => dataEntity.UseCustomFullDisplayValues = useCustomFullDisplayValues, true),
                    new ObjectDefinition<XmxWaveformDataEntity, PhysicalValue>(
                        nameof(CustomMinFullDisplayValue), dataEntity => dataEntity.CustomMinFullDisplayValue,
                        (dataEntity, customMinFullDisplayValue) => dataEntity.CustomMinFullDisplayValue = customMinFullDisplayValue, true),
                    new ObjectDefinition<XmxWaveformDataEntity, PhysicalValue>(
                        nameof(CustomMaxFullDisplayValue), dataEntity => dataEntity.CustomMaxFullDisplayValue,
                        (dataEntity, customMaxFullDisplayValue) => dataEntity.CustomMaxFullDisplayValue = customMaxFullDisplayValue, true)
                },
                id => new XmxWaveformDataEntity(id),
                XmxDataEntity.PersistanceDefinition,
                null);
        }
        #endregion

        protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxWaveformDataEntity;

        public override DataDomain DataDomain => DataDomain.Time;

        /// <summary>
        /// FixedFrequency maps to plain time and OrderTracked maps to tracked time. Any other
        /// sampling mode throws NotSupportedException.
        /// </summary>
        PhysicalQuantity DataEntities::IWaveformDataEntity.GetTimePhysicalQuantity( SamplingMode samplingMode)
        {
            switch(samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Time;
                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Sampling comes from the owner seen as ISamplingSettingsOwner. It is null when there is
        /// no owner or when the settings are not XmxSamplingSettings.
        /// </summary>
        public new XmxSamplingSettings Sampling => ((ISamplingSettingsOwner)EntityOwner)?.Sampling as XmxSamplingSettings;
        ISamplingSettings DataEntities::IDynamicDataEntity.Sampling => Sampling;

        /// <summary>
        /// Returns -1 when there is no owner. GetUpdateRate then matches the first table entry,
        /// giving 100 ms.
        /// </summary>
        public int PointCount => EntityOwner?.PointCount ?? -1;

        PhysicalValue DataEntities::IWaveformDataEntity.SamplingDuration
        {
            get
            {
                // A zero sampling rate returns null here, so the division below never divides by
                // zero.
                if (object.Equals(Sampling.Rate, 0f))
                {
                    return null;
                }
                // The unit follows the sampling mode: seconds for fixed frequency, tracked
                // revolutions for order tracking. Any other mode throws.
                Unit durationUnit;
                switch (Sampling.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        durationUnit = SystemUnitsProvider.Units.Second;
                        break;
                    case SamplingMode.OrderTracked:
                        durationUnit = SystemUnitsProvider.Units.TrackedTimeRevolution;
                        break;
                    default:
                        throw new NotSupportedException();
                }
                // The 1f factor forces floating-point division. For example, 4096 points at a rate
                // of 1024 gives 4 seconds, or 4 revolutions when order tracked.
                return new PhysicalValue(PointCount * 1f / Sampling.Rate, durationUnit, true);
            }
        }

        public override DataType DataType => DataType.Waveform;

        /// <summary>
        /// Null without an owner. UpdateFullDisplayRange then skips its refit.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => EntityOwner?.TimeDomainPhysicalQuantity;

        public override Rectifier MeasuredDataRectifier => null;

        /// <summary>
        /// An iterator that yields only the point sub-entity, creating it lazily if needed.
        /// </summary>
        public override IEnumerable<DataEntities::IDataEntity> SubEntities { get { yield return WaveformPointDataEntity; } }

        /// <summary>
        /// The null-conditional chain yields null when there is no processing block or no input
        /// channel.
        /// </summary>
        public SensorOrientationValue SensorOrientation => ProcessingBlock?.InputChannel?.SensorOrientation;

        /// <summary>
        /// Recomputed on every read from the current PointCount.
        /// </summary>
        public override TimeSpan UpdateRate => GetUpdateRate();
        #endregion

        #region IDataEntityWithFullDisplayRange implementation

        /// <summary>
        /// Both defaults are asked of the owner on every read, and EntityOwner is not null-checked
        /// here. The minimum also passes MeasuredDataRectifier, which is always null for this type.
        /// </summary>
        public PhysicalValue DefaultMaxFullDisplayValue => EntityOwner.GetMaxFullDisplayValue(this,true, true);
        public PhysicalValue DefaultMinFullDisplayValue => EntityOwner.GetMinFullDisplayValue(this, MeasuredDataRectifier, true, true);

        [LocalizedDisplayName(typeof(Inv::DataEntities), "UseCustomFullDisplayRange")]
        public bool UseCustomFullDisplayValues
        {
            get { return GetValue<bool>(nameof(UseCustomFullDisplayValues)); }
            set { SetValue(value, nameof(UseCustomFullDisplayValues)); }
        }

        [DependsOnProperty(nameof(DefaultMaxFullDisplayValue))]
        [DependsOnProperty(nameof(CustomMaxFullDisplayValue))]
        public PhysicalValue MaxFullDisplayValue => UseCustomFullDisplayValues && CustomMaxFullDisplayValue != null 
                                                        ? CustomMaxFullDisplayValue 
                                                        : DefaultMaxFullDisplayValue;

        [DependsOnProperty(nameof(DefaultMinFullDisplayValue))]
        [DependsOnProperty(nameof(CustomMinFullDisplayValue))]
        public PhysicalValue MinFullDisplayValue => UseCustomFullDisplayValues && CustomMinFullDisplayValue != null 
                                                        ? CustomMinFullDisplayValue 
                                                        : DefaultMinFullDisplayValue;

        [LocalizedDisplayName(typeof(Inv::DataEntities), "CustomMinimumFullDisplayRangeValue")]
        public PhysicalValue CustomMinFullDisplayValue
        {
            get
            {
                return GetValue<PhysicalValue>(nameof(CustomMinFullDisplayValue));
            }
            set
            {
                SetValue(value, nameof(CustomMinFullDisplayValue));
            }
        }

        [LocalizedDisplayName(typeof(Inv::DataEntities), "CustomMaximumFullDisplayRangeValue")]
        public PhysicalValue CustomMaxFullDisplayValue
        {
            get
            {
                return GetValue<PhysicalValue>(nameof(CustomMaxFullDisplayValue));
            }
            set
            {
                SetValue(value, nameof(CustomMaxFullDisplayValue));
            }
        }

        #endregion

        public override T GetSubDataEntity<T>(Guid subId)
        {
            // Only the point sub-entity's SubId matches. Any other id gives null, and so does a T
            // that the point entity cannot be cast to.
            return subId == WaveformPointDataEntity.SubId ? WaveformPointDataEntity as T : null;
        }

        public override string GetDefaultName()
        {
            // Entities under auxiliary dynamic processing get the auxiliary waveform default name,
            // and all others get the plain waveform name.
            return Parent is XmxAuxiliaryDynamicProcessing
                        ? Lpd::DataEntities.DataEntityDefaultName_AuxWaveform
                        : Lpd::DataEntities.DataEntityDefaultName_Waveform;
        }

        public override void HandleParentChainChanged()
        {
            // Base handling runs first, then the custom bounds are refitted. Listeners of the two
            // sampling-dependent values are notified last, by string name.
            base.HandleParentChainChanged();
            UpdateFullDisplayRange();
            RaisePropertyChanged("SamplingBandwidth");
            RaisePropertyChanged("WaveformResolution");
        }

        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet baseValidationRuleSet = base.GetValidationRules();

            List<IValidationRule> rules = new List<IValidationRule>();
            // Checks that both custom bounds use the same unit by comparing the equality result
            // against true. It is evaluated only when both bounds are set, so a missing bound
            // never reaches the Unit access.
            rules.Add(new ValueComparisonValidationRule<XmxWaveformDataEntity>(ValidationResultLevel.ActivationError,
                                                                               de => de.CustomMinFullDisplayValue.Unit.Equals(de.CustomMaxFullDisplayValue.Unit),
                                                                               de => true,
                                                                               ValueComparisonType.Equals,
                                                                               _ => Inv::DataEntities.CustomFullDisplayRangeValuesShouldHaveTheSameUnit,
                                                                               de => de.CustomMinFullDisplayValue != null && de.CustomMaxFullDisplayValue != null));
            // Requires the custom minimum to be below the maximum. The rule is guarded by the
            // same-unit condition, so a unit mismatch is reported only by the previous rule and
            // values in different units are never compared.
            rules.Add(new ValueComparisonValidationRule<XmxWaveformDataEntity>(ValidationResultLevel.ActivationError,
                                                                               de => de.CustomMinFullDisplayValue,
                                                                               de => de.CustomMaxFullDisplayValue,
                                                                               ValueComparisonType.Less,
                                                                               _ => Inv::DataEntities.CustomMinFullDisplayRangeValueShouldLessThanCustomMaxFullDisplayRangeValue,
                                                                               de => de.CustomMinFullDisplayValue != null 
                                                                                && de.CustomMaxFullDisplayValue != null
                                                                                && de.CustomMinFullDisplayValue.Unit.Equals(de.CustomMaxFullDisplayValue.Unit)));

            // The new rules are combined with the base rule set, not replacing it.
            return new ValidationRuleSet(GetType(), rules, baseValidationRuleSet);
        }

        #region Protected Methods

        protected override T GetProcessingBlock<T>()
        {
            // Null when there is no owner or when its processing block is not a T.
            return ((IXmxDataEntityOwner)EntityOwner)?.ProcessingBlock as T;
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // The owner is the only parent, and nothing is added when there is none.
            EntityOwner.DoIfNotNull(parents.Add);
        }

        protected override void FillMetaData(MetaDataCollection collection)
        {
            // Adds the sampling mode, bandwidth and waveform resolution entries after the base
            // metadata.
            base.FillMetaData(collection);
            collection.Add(XmxMetaData.SamplingMode);
            collection.Add(XmxMetaData.Bandwidth);
            collection.Add(XmxMetaData.WaveformResolution);
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet<T>(propertyName, previousValue, newValue);
            // When Parent changes, the handler is unsubscribed from the previous owner and
            // subscribed to the new one. Only the current owner's events reach this entity, and
            // the old owner keeps no reference to it. A parent that is not an
            // IXmxWaveformDataEntityOwner becomes null through the as-cast and is skipped.
            if (propertyName == nameof(Parent))
            {
                (previousValue as IXmxWaveformDataEntityOwner).DoIfNotNull(item => item.PropertyChanged -= OnEntityOwnerPropertyChanged);
                (newValue as IXmxWaveformDataEntityOwner).DoIfNotNull(item => item.PropertyChanged += OnEntityOwnerPropertyChanged);
            }
        }

        #endregion

        #region Private Methods

        private TimeSpan GetUpdateRate()
        {
            // Takes the first table entry whose size is at least PointCount. Above 32768 nothing
            // matches and the rate is TimeSpan.Zero. For example, 20000 points matches 32768,
            // giving 5000 ms.
            var matchingElement = _waveformSizeToUpdateRate.FirstOrDefault(p => PointCount <= p.Item1);

            return matchingElement == null 
                ? TimeSpan.Zero 
                : TimeSpan.FromMilliseconds(matchingElement.Item2);
        }

        private void OnEntityOwnerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only owner sampling-rate changes are forwarded, and everything else is ignored.
            if (e.PropertyName != "SamplingRate")
            {
                return;
            }
            RaisePropertyChanged("SamplingRate");
            // PointCount is read from the owner, so it is announced together with the rate.
            RaisePropertyChanged(nameof(PointCount));
        }

        private void UpdateFullDisplayRange()
        {
            // With no physical quantity there is nothing to match the bounds against, so the
            // stored custom values are left untouched.
            if (PhysicalQuantity == null)
            {
                return;
            }
            // Each custom bound is passed to GetMatchingPhysicalValue with the current quantity
            // and its matching default as the fallback. The result is written back through the
            // setter, which raises change notifications.
            CustomMinFullDisplayValue = GetMatchingPhysicalValue(CustomMinFullDisplayValue, PhysicalQuantity, _ => DefaultMinFullDisplayValue);
            CustomMaxFullDisplayValue = GetMatchingPhysicalValue(CustomMaxFullDisplayValue, PhysicalQuantity, _ => DefaultMaxFullDisplayValue);
        }

        #endregion
    }
}
