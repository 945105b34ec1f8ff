/*
 * Holds a monitoring frequency span as a high-pass cutoff, an enable flag and a bandwidth, all
 * stored through the base class's GetValue and SetValue. Validation limits come from the parent
 * node, which is cast to IMonitoringFrequencySpanParametersOwner. The derived HighPassMaxValue and
 * BandwidthMinValue tie the two frequencies together: the cutoff's allowed maximum never exceeds
 * the bandwidth, and the bandwidth's allowed minimum rises to an enabled cutoff. LowerLimit and
 * UpperLimit present the span as a range. PersistanceDefinition lists the three stored properties
 * with their getters and setters.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Validation;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan
{
    [LocalizedDisplayName(typeof(Base), nameof(Base.FrequencySpanParameters))]
    public abstract class MonitoringFrequencySpanParameters : ConfigurationNodeChild, IDefinedObject, IEquatable<MonitoringFrequencySpanParameters>, IFrequencySpan
    {
        /// <summary>
        /// Only these three values are mapped here; the limits and derived bounds are recomputed
        /// from the parent and are not part of this definition.
        /// </summary>
        public static readonly PersistedElementDefinition<MonitoringFrequencySpanParameters> PersistanceDefinition = new(
            ChannelData_M6401.Mez3Prefix,
            new IPropertyDefinition<MonitoringFrequencySpanParameters>[]
            {
                new ObjectDefinition<MonitoringFrequencySpanParameters, PhysicalValue>(nameof(HighPassCutOffFrequency), parameters => parameters.HighPassCutOffFrequency, (parameters, highPassCutOffFrequency) => parameters.HighPassCutOffFrequency = highPassCutOffFrequency, true),
                new ObjectDefinition<MonitoringFrequencySpanParameters, PhysicalValue>(nameof(Bandwidth), parameters => parameters.Bandwidth, (parameters, bandwidth) => parameters.Bandwidth = bandwidth, true),
                new ObjectDefinition<MonitoringFrequencySpanParameters, bool>(nameof(HighPassEnabled), parameters => parameters.HighPassEnabled, (parameters, highPassEnabled) => parameters.HighPassEnabled = highPassEnabled, true)
            },
            null,
            null);

        public abstract IElementDefinition ElementDefinition { get; }

        /// <summary>
        /// A hard cast: a parent of another type throws InvalidCastException, while a null parent
        /// gives null limits through the ?. chain below.
        /// </summary>
        private IMonitoringFrequencySpanParametersOwner MonitoringFrequencySpanParametersOwner => (IMonitoringFrequencySpanParametersOwner) Parent;

        private IMonitoringFrequencySpanParametersValidationValues ValidationValues =>
            MonitoringFrequencySpanParametersOwner?.FrequencySpanParametersValidationValues;

        /// <summary>
        /// Takes the smaller of Bandwidth and the upper cutoff limit. E.g. with a 500 Hz limit, a
        /// 200 Hz bandwidth gives 200 Hz and a 1000 Hz bandwidth gives 500 Hz. A null Bandwidth
        /// makes the test false and yields the limit.
        /// </summary>
        [DependsOnProperty(nameof(Bandwidth))]
        [DependsOnProperty(nameof(HighPassCutoffFrequencyUpperLimit))]
        public PhysicalValue HighPassMaxValue =>
            Bandwidth?.CompareTo(HighPassCutoffFrequencyUpperLimit) == -1
                ? Bandwidth
                : HighPassCutoffFrequencyUpperLimit;

        /// <summary>
        /// Raises the bandwidth floor to the cutoff only when high pass is on and the cutoff
        /// exceeds the lower limit. E.g. a 10 Hz cutoff over a 1 Hz limit gives 10 Hz. A disabled
        /// filter or a null cutoff gives the limit.
        /// </summary>
        [DependsOnProperty(nameof(HighPassCutOffFrequency))]
        [DependsOnProperty(nameof(BandwidthLowerLimit))]
        [DependsOnProperty(nameof(HighPassEnabled))]
        public PhysicalValue BandwidthMinValue =>
            HighPassEnabled && HighPassCutOffFrequency?.CompareTo(BandwidthLowerLimit) == 1
                ? HighPassCutOffFrequency
                : BandwidthLowerLimit;

        [LocalizedDisplayName(typeof(Base), nameof(Base.HighPassCutOffFrequency_Name))]
        [PhysicalValueIsInRangeValidation(nameof(HighPassMaxValue), nameof(HighPassCutoffFrequencyLowerLimit), true, true, nameof(HighPassEnabled))]
        [DependsOnProperty(nameof(HighPassEnabled))]
        public PhysicalValue HighPassCutOffFrequency
        {
            get => GetValue<PhysicalValue>(nameof(HighPassCutOffFrequency));
            set => SetValue(value, nameof(HighPassCutOffFrequency));
        }

        [LocalizedDisplayName(typeof(Base), nameof(Base.HighPassCutOffFrequency_Enabled))]
        public bool HighPassEnabled
        {
            get => GetValue<bool>(nameof(HighPassEnabled));
            set => SetValue(value, nameof(HighPassEnabled));
        }

        [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.Bandwidth))]
        [PhysicalValueIsInRangeValidation(nameof(BandwidthUpperLimit), nameof(BandwidthMinValue), true, true, "")]
        public PhysicalValue Bandwidth
        {
            get => GetValue<PhysicalValue>(nameof(Bandwidth));
            set => SetValue(value, nameof(Bandwidth));
        }

        /// <summary>
        /// All four limits are read from the owner's validation values and are null without a
        /// parent.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public PhysicalValue HighPassCutoffFrequencyLowerLimit => ValidationValues?.HighPassCutoffFrequencyLowerLimit;

        [DependsOnProperty(nameof(Parent))]
        public PhysicalValue HighPassCutoffFrequencyUpperLimit => ValidationValues?.HighPassCutoffFrequencyUpperLimit;

        [DependsOnProperty(nameof(Parent))]
        public PhysicalValue BandwidthLowerLimit => ValidationValues?.FrequencySpanBandwidthLowerLimit;

        [DependsOnProperty(nameof(Parent))]
        public PhysicalValue BandwidthUpperLimit => ValidationValues?.FrequencySpanBandwidthUpperLimit;

        /// <summary>
        /// With high pass off the span starts at 0 Hz, and UpperLimit is always the bandwidth.
        /// </summary>
        public PhysicalValue LowerLimit => HighPassEnabled ? HighPassCutOffFrequency : new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz, true);

        public PhysicalValue UpperLimit => Bandwidth;

        protected MonitoringFrequencySpanParameters(PhysicalValue highPassCutOffFrequency, PhysicalValue bandwidth)
        {
            // Stores clones rather than the passed instances; HighPassEnabled is not set here.
            HighPassCutOffFrequency = highPassCutOffFrequency?.Clone();
            Bandwidth = bandwidth?.Clone();
        }

        protected MonitoringFrequencySpanParameters()
        {
        }

        public void CopyFrom(MonitoringFrequencySpanParameters source)
        {
            // Copying from null or from itself does nothing; otherwise all three values are taken
            // from source, with the frequencies cloned.
            if (source == null || ReferenceEquals(source, this))
            {
                return;
            }

            HighPassEnabled = source.HighPassEnabled;
            HighPassCutOffFrequency = source.HighPassCutOffFrequency?.Clone();
            Bandwidth = source.Bandwidth?.Clone();
        }

        public bool Equals(MonitoringFrequencySpanParameters other)
        {
            // The cutoff is compared only when high pass is enabled, so two disabled spans with
            // different stored cutoffs are equal. This typed overload accepts any subclass,
            // whereas Equals(object) also requires the same runtime type.
            return other != null && (ReferenceEquals(this, other) || (Equals(Bandwidth, other.Bandwidth) && Equals(HighPassEnabled, other.HighPassEnabled) && (!HighPassEnabled || Equals(HighPassCutOffFrequency, other.HighPassCutOffFrequency))));
        }

        public override bool Equals(object obj)
        {
            return obj != null && (ReferenceEquals(this, obj) || obj.GetType() == GetType() && Equals((MonitoringFrequencySpanParameters) obj));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The cutoff's hash is mixed in only when high pass is enabled, which matches
                // Equals. The values are combined with multiplier 397 in unchecked arithmetic, so
                // overflow wraps.
                return (((HighPassEnabled && HighPassCutOffFrequency != null ? HighPassCutOffFrequency.GetHashCode() : 0) * 397) ^ (Bandwidth != null ? Bandwidth.GetHashCode() : 0)) * 397 ^ HighPassEnabled.GetHashCode();
            }
        }

        public override string ToString()
        {
            // Fills the XtoY text with the lower and upper bound; a disabled high pass shows the
            // Dc text in place of the cutoff.
            return string.Format(ch.AlraBex.Lantaria.Localization.Clients.Configurators.FrequencySpan.XtoY, HighPassEnabled ? HighPassCutOffFrequency?.ToString() : ch.AlraBex.Lantaria.Localization.Clients.Configurators.FrequencySpan.Dc, Bandwidth);
        }
    }
}
