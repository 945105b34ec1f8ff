/*
 * Holds the filter settings of a frequency span: an enabled flag, cutoff, slope and attenuation
 * for a high pass and a low pass filter, plus an optional notch frequency and a low latency flag,
 * all kept in the inherited GetValue/SetValue property store. The allowed ranges are not stored
 * here. They are read on each access from validation values supplied by the Parent, which is cast
 * to IProtectionFrequencySpanParametersOwner. Derived bounds such as HighPassMaxValue and
 * LowPassMinValue tie the two filters and the notch together, so that each cutoff is validated
 * against the others. Setting Iso2954Compatible to true overwrites the filter values with fixed
 * defaults, and a static persistence definition lists the properties this class adds for saving.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Validation;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan
{
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "FrequencySpanParameters")]
    public abstract partial class FrequencySpanParameters : CutoffFrequenciesParameters, IEquatable<FrequencySpanParameters>, IFrequencySpan
    {
        #region private fields

        /// <summary>
        /// These are the fixed values applied by the Iso2954Compatible setter: a 10 Hz cutoff, a 24
        /// dB per octave slope and 3 dB attenuation for the high pass, and the same slope and
        /// attenuation around a 1000 Hz low pass cutoff. They are instance fields, so each object
        /// creates its own PhysicalValue instances to hand out.
        /// </summary>
        private readonly PhysicalValue _iso2954HighPassCutOffFrequency = new PhysicalValue(10f, SystemUnitsProvider.Units.Hertz, false);
        private readonly PhysicalValue _iso2954HighPassTransitionBandwidthSlope = new PhysicalValue(24f, SystemUnitsProvider.Units.DecibelPerOctave, false);
        private readonly PhysicalValue _iso2954HighPassCutOffFrequencyAttenuation = new PhysicalValue(3f, SystemUnitsProvider.Units.Decibel, false);
        private readonly PhysicalValue _iso2954LowPassCutOffFrequency = new PhysicalValue(1000f, SystemUnitsProvider.Units.Hertz, false);
        private readonly PhysicalValue _iso2954LowPassTransitionBandwidthSlope = new PhysicalValue(24f, SystemUnitsProvider.Units.DecibelPerOctave, false);
        private readonly PhysicalValue _iso2954LowPassCutOffFrequencyAttenuation = new PhysicalValue(3f, SystemUnitsProvider.Units.Decibel, false);
        /// <summary>
        /// This field has no initializer and no shown assignment, so it stays null; the
        /// Iso2954Compatible setter assigns it to NotchFilterFrequency, which clears any notch.
        /// </summary>
        private readonly PhysicalValue _iso2954NotchFilterFrequency;

        #endregion

        #region Public properties

        /// <summary>
        /// Each derived class must supply this value; nothing in this class reads it.
        /// </summary>
        public abstract PhysicalValue DefaultLowPassFrequencyWhenDisabled { get; }

        #region Computed properties

        #region Frequency Span parameters validation values

        /// <summary>
        /// This is read again on every access, so the limits always follow the current owner rather
        /// than one captured earlier.
        /// </summary>
        private IProtectionFrequencySpanParametersValidationValues ValidationValues { get { return ProtectionFrequencySpanParametersOwner?.FrequencySpanParametersValidationValues; } }
        /// <summary>
        /// Parent is cast directly. A null Parent gives null here, so every limit below reads as
        /// null and every float ratio as 0. A Parent of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private IProtectionFrequencySpanParametersOwner ProtectionFrequencySpanParametersOwner { get { return (IProtectionFrequencySpanParametersOwner)Parent; } }

        #endregion

        #region Lower and upper limit

        /// <summary>
        /// Returns the static persistence definition below, so derived types report this same
        /// definition unless they override it again.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        public bool Iso2954Compatible
        {
            get { return GetValue<bool>(); }
            set
            {
                // The flag is stored first. Setting it to false only stores false and leaves the
                // filter values as they were.
                SetValue(value);
                if (value)
                {
                    // Assign all iso values to default iso values
                    HighPassEnabled = true;
                    // Each value goes through its own property setter, so the validation
                    // attributes on those properties still apply. The values can be changed
                    // afterwards without clearing the flag.
                    HighPassCutOffFrequency = _iso2954HighPassCutOffFrequency;
                    HighPassTransitionBandwidthSlope = _iso2954HighPassTransitionBandwidthSlope;
                    HighPassCutOffFrequencyAttenuation = _iso2954HighPassCutOffFrequencyAttenuation;

                    HighPassCutOffFrequencyLowLatencyModeEnabled = false;

                    LowPassEnabled = true;
                    LowPassCutOffFrequency = _iso2954LowPassCutOffFrequency;
                    LowPassTransitionBandwidthSlope = _iso2954LowPassTransitionBandwidthSlope;
                    LowPassCutOffFrequencyAttenuation = _iso2954LowPassCutOffFrequencyAttenuation;

                    NotchFilterFrequency = _iso2954NotchFilterFrequency;
                }
            }
        }

        #region High pass filter

        /// <summary>
        /// This override only adds the validation attribute; reading and writing go straight to the
        /// base class.
        /// </summary>
        [HighPassEnabledValidation]
        public override bool HighPassEnabled
        {
            get { return base.HighPassEnabled; }
            set { base.HighPassEnabled = value; }
        }

        [DependsOnProperty("NotchFilterFrequency")]
        [DependsOnProperty("LowPassCutOffFrequency")]
        [DependsOnProperty("HighPassCutoffFrequencyUpperLimit")]
        public PhysicalValue HighPassMaxValue
        {
            get
            {
                // A set notch frequency takes priority over every other bound. Example: a 50 Hz
                // notch with the low pass at 500 Hz gives 50 Hz.
                if (NotchFilterFrequency != null)
                {
                    return NotchFilterFrequency;
                }

                if (LowPassEnabled)
                {
                    // CompareTo returning -1 means the low pass cutoff is below the configured
                    // upper limit, so it caps the high pass. Example: with an upper limit of 1000
                    // Hz, a 500 Hz low pass gives 500 Hz, while a 2000 Hz low pass falls through
                    // to 1000 Hz. A null cutoff makes the comparison null, which is not -1, so
                    // that case also falls through.
                    if (LowPassCutOffFrequency?.CompareTo(HighPassCutoffFrequencyUpperLimit) == -1)
                    {
                        // HighPassCutoffFrequencyUpperLimit is higher than LowPassCutoffFrequencyUpperLimit, low pass filter settings are 
                        // higher than high pass filter settings and have to have priority
                        return LowPassCutOffFrequency;
                    }
                }
                // This can be null when there is no owner providing validation values.
                return HighPassCutoffFrequencyUpperLimit;
            }
        }

        /// <summary>
        /// The range check names HighPassMaxValue as the upper bound and
        /// HighPassCutoffFrequencyLowerLimit as the lower bound, both by property name, and passes
        /// HighPassEnabled as its last argument.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "HighPassCutOffFrequency_Name")]
        [PhysicalValueIsInRangeValidation("HighPassMaxValue", "HighPassCutoffFrequencyLowerLimit", true, true, "HighPassEnabled")]
        public override PhysicalValue HighPassCutOffFrequency
        {
            get { return base.HighPassCutOffFrequency; }
            set { base.HighPassCutOffFrequency = value; }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "HighPassSlope_Name")]
        [PhysicalValueIsInRangeValidation("TransitionBandwidthSlopeUpperLimit", "TransitionBandwidthSlopeLowerLimit", true, true, "HighPassEnabled")]
        public PhysicalValue HighPassTransitionBandwidthSlope
        {
            get { return GetValue<PhysicalValue>(); }
            set { SetValue(value); }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "HighPassCutOffFrequencyAttenuation_Name")]
        public PhysicalValue HighPassCutOffFrequencyAttenuation
        {
            get { return GetValue<PhysicalValue>(); }
            set { SetValue(value); }
        }

        public bool HighPassCutOffFrequencyLowLatencyModeEnabled
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Like every limit below, this is taken from the owner's validation values on each read
        /// and is null without an owner.
        /// </summary>
        [DependsOnProperty("Parent")]
        public PhysicalValue HighPassCutoffFrequencyLowerLimit
        {
            get { return ValidationValues?.FrequencySpanHighPassCutoffFrequencyLowerLimit; }
        }

        [DependsOnProperty("Parent")]
        public PhysicalValue HighPassCutoffFrequencyUpperLimit
        {
            get { return ValidationValues?.FrequencySpanHighPassCutoffFrequencyUpperLimit; }
        }

        #endregion

        #region Low pass filter

        [FrequencySpanLowPassEnabledValidation]
        public override bool LowPassEnabled
        {
            get { return base.LowPassEnabled; }
            set { base.LowPassEnabled = value; }
        }

        public bool LowPassFilterMandatoryAccordingToHighPassFilterSettings
        {
            get
            {
                // A low pass can only become mandatory when the high pass is enabled.
                if (HighPassEnabled)
                {
                    // The comparison runs only when the cutoff's units group equals that of the
                    // static 3 Hz limit. A null cutoff, or one in another units group, yields
                    // false.
                    if (_highPassCutoffFrequencyLimitForLowPassFilterNecessity.Unit.UnitsGroup.Equals(HighPassCutOffFrequency?.Unit?.UnitsGroup))
                    {
                        // The test is strictly less than: a 2 Hz cutoff gives true, and exactly 3
                        // Hz gives false.
                        return HighPassCutOffFrequency < _highPassCutoffFrequencyLimitForLowPassFilterNecessity;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns 0 when Parent is null.
        /// </summary>
        public int IntegrationCount => ProtectionFrequencySpanParametersOwner?.MaxIntegrationCount ?? 0;

        [DependsOnProperty("NotchFilterFrequency")]
        [DependsOnProperty("HighPassCutOffFrequency")]
        [DependsOnProperty("LowPassCutoffFrequencyLowerLimit")]
        public PhysicalValue LowPassMinValue
        {
            get
            {
                // This mirrors HighPassMaxValue: when a notch frequency is set, it becomes the low
                // pass floor.
                if (NotchFilterFrequency != null)
                {
                    return NotchFilterFrequency;
                }

                if (HighPassEnabled)
                {
                    // CompareTo returning 1 means the high pass cutoff is above the lower limit,
                    // so it raises the floor. Example: with a 5 Hz lower limit, a 10 Hz high pass
                    // gives 10 Hz, and a 2 Hz high pass gives 5 Hz. A null cutoff falls through to
                    // the limit.
                    if (HighPassCutOffFrequency?.CompareTo(LowPassCutoffFrequencyLowerLimit) == 1)
                    {
                        // HighPassCutoffFrequencyLowerLimit is lower than LowPassCutoffFrequencyLowerLimit, high pass filter settings are 
                        // higher than low pass filter settings and have to have priority
                        return HighPassCutOffFrequency;
                    }
                }

                return LowPassCutoffFrequencyLowerLimit;
            }
        }

        /// <summary>
        /// The bounds are LowPassCutoffFrequencyUpperLimit and LowPassMinValue, so the allowed
        /// range shrinks as the high pass cutoff or the notch rises.
        /// HighLowCutOffFrequencyRatioValidation adds a further check on this value.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "LowPassCutOffFrequency_Name")]
        [PhysicalValueIsInRangeValidation("LowPassCutoffFrequencyUpperLimit", "LowPassMinValue", true, true, "LowPassEnabled")]
        [HighLowCutOffFrequencyRatioValidation]
        public override PhysicalValue LowPassCutOffFrequency
        {
            get { return base.LowPassCutOffFrequency; }
            set { base.LowPassCutOffFrequency = value; }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "LowPassSlope_Name")]
        [PhysicalValueIsInRangeValidation("TransitionBandwidthSlopeUpperLimit", "TransitionBandwidthSlopeLowerLimit", true, true, "LowPassEnabled")]
        public PhysicalValue LowPassTransitionBandwidthSlope
        {
            get { return GetValue<PhysicalValue>(); }
            set { SetValue(value); }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "LowPassCutOffFrequencyAttenuation_Name")]
        public PhysicalValue LowPassCutOffFrequencyAttenuation
        {
            get { return GetValue<PhysicalValue>(); }
            set { SetValue(value); }
        }

        #endregion

        /// <summary>
        /// Null means no notch. HighPassMaxValue and LowPassMinValue treat any non-null value as
        /// their bound.
        /// </summary>
        public PhysicalValue NotchFilterFrequency { get => GetValue<PhysicalValue>(); set => SetValue(value); }

        [DependsOnProperty("Parent")]
        public PhysicalValue LowPassCutoffFrequencyLowerLimit
        {
            get { return ValidationValues?.FrequencySpanLowPassCutoffFrequencyLowerLimit; }
        }

        [DependsOnProperty("Parent")]
        public PhysicalValue LowPassCutoffFrequencyUpperLimit
        {
            get { return ValidationValues?.FrequencySpanLowPassCutoffFrequencyUpperLimit; }
        }

        #region Range indicators

        /// <summary>
        /// Like the cutoff limits, these come from the owner's validation values. The float ratios
        /// below fall back to 0 instead of null.
        /// </summary>
        [DependsOnProperty("Parent")]
        public PhysicalValue TransitionBandwidthSlopeUpperLimit
        {
            get { return ValidationValues?.FrequencySpanTransitionBandwidthSlopeUpperLimit; }
        }

        [DependsOnProperty("Parent")]
        public PhysicalValue TransitionBandwidthSlopeLowerLimit
        {
            get { return ValidationValues?.FrequencySpanTransitionBandwidthSlopeLowerLimit; }
        }

        [DependsOnProperty("Parent")]
        public PhysicalValue HighPassCutOffFrequencyTriggerRatio
        {
            get { return ValidationValues?.FrequencySpanHighPassCutOffFrequencyTriggerRatio; }
        }

        [DependsOnProperty("Parent")]
        public float SimpleIntegrationRatio
        {
            get { return ValidationValues?.FrequencySpanSimpleIntegrationRatio ?? 0; }
        }

        [DependsOnProperty("Parent")]
        public float LowerThanThreeHzRatio
        {
            get { return ValidationValues?.FrequencySpanLowerThanThreeHzRatio ?? 0; }
        }

        [DependsOnProperty("Parent")]
        public float DoubleIntegrationRatio
        {
            get { return ValidationValues?.FrequencySpanDoubleIntegrationRatio ?? 0; }
        }

        #endregion Range indicators

        /// <summary>
        /// These are the span edges seen from outside. A disabled high pass opens the span down to
        /// 0 Hz, and a disabled low pass opens it up to the configured upper limit, which is null
        /// without an owner.
        /// </summary>
        public PhysicalValue LowerLimit => HighPassEnabled ? HighPassCutOffFrequency : new PhysicalValue(0, SystemUnitsProvider.Units.Hertz, true);
        public PhysicalValue UpperLimit => LowPassEnabled ? LowPassCutOffFrequency : LowPassCutoffFrequencyUpperLimit;
        /// <summary>
        /// This is static and shared by all instances; only
        /// LowPassFilterMandatoryAccordingToHighPassFilterSettings reads it.
        /// </summary>
        private static readonly PhysicalValue _highPassCutoffFrequencyLimitForLowPassFilterNecessity = new PhysicalValue(3f, SystemUnitsProvider.Units.Hertz, true);

        #endregion

        #endregion

        #region Construction

        /// <summary>
        /// The base constructor sets the enabled flags and cutoffs first. One slope and one
        /// attenuation serve both filters: the slope is passed through Clone separately for each
        /// side, while the same attenuation object is assigned to both.
        /// </summary>
        protected FrequencySpanParameters(bool highPassEnabled, PhysicalValue highPassCutOffFrequency,
            bool lowPassEnabled, PhysicalValue lowPassCutOffFrequency, PhysicalValue transitionBandwidthSlope,
            PhysicalValue cutOffFrequencyAttenuation, PhysicalValue notchFilterFrequency)
            : base(highPassEnabled, highPassCutOffFrequency, lowPassEnabled, lowPassCutOffFrequency)
        {
            HighPassCutOffFrequencyAttenuation = cutOffFrequencyAttenuation;
            HighPassTransitionBandwidthSlope = transitionBandwidthSlope?.Clone();

            LowPassCutOffFrequencyAttenuation = cutOffFrequencyAttenuation;
            LowPassTransitionBandwidthSlope = transitionBandwidthSlope?.Clone();

            NotchFilterFrequency = notchFilterFrequency;
        }

        protected FrequencySpanParameters()
        { }

        #endregion Construction

        #region Equality

        /// <summary>
        /// Two objects are equal when every listed setting matches. The comparison uses the static
        /// object.Equals, so two null values count as equal. Only the properties named here take
        /// part.
        /// </summary>
        public bool Equals(FrequencySpanParameters other) =>
            other != null && (ReferenceEquals(this, other)
                              || Equals(Iso2954Compatible, other.Iso2954Compatible) &&
                              Equals(HighPassEnabled, other.HighPassEnabled) &&
                              Equals(LowPassEnabled, other.LowPassEnabled) &&
                              Equals(HighPassCutOffFrequency, other.HighPassCutOffFrequency) &&
                              Equals(HighPassTransitionBandwidthSlope, other.HighPassTransitionBandwidthSlope) &&
                              Equals(HighPassCutOffFrequencyAttenuation, other.HighPassCutOffFrequencyAttenuation) &&
                              Equals(HighPassCutOffFrequencyLowLatencyModeEnabled, other.HighPassCutOffFrequencyLowLatencyModeEnabled) &&
                              Equals(LowPassCutOffFrequency, other.LowPassCutOffFrequency) &&
                              Equals(LowPassTransitionBandwidthSlope, other.LowPassTransitionBandwidthSlope) &&
                              Equals(LowPassCutOffFrequencyAttenuation, other.LowPassCutOffFrequencyAttenuation) &&
                              Equals(NotchFilterFrequency, other.NotchFilterFrequency));

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact runtime type must match, so instances of two different derived classes
            // never compare equal, even with identical settings.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((FrequencySpanParameters)obj);
        }

        public override int GetHashCode()
        {
            // The unchecked block lets the multiplication by 397 wrap on overflow instead of
            // throwing. Each step folds in one more property, and a null value contributes 0.
            unchecked
            {
                int hashCode = HighPassCutOffFrequency?.GetHashCode() ?? 0;
                hashCode = (hashCode * 397) ^ HighPassEnabled.GetHashCode();
                hashCode = (hashCode * 397) ^ LowPassEnabled.GetHashCode();
                hashCode = (hashCode * 397) ^ (HighPassCutOffFrequencyAttenuation?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (HighPassTransitionBandwidthSlope?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (HighPassCutOffFrequencyAttenuation?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (LowPassCutOffFrequency?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (LowPassTransitionBandwidthSlope?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (LowPassCutOffFrequencyAttenuation?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (NotchFilterFrequency?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (HighPassCutOffFrequencyLowLatencyModeEnabled.GetHashCode());
                return hashCode;
            }
        }

        #endregion Equality

        #region Persistance

        /// <summary>
        /// This defines the key string and entries for the properties this class adds; the base
        /// class definition is passed as the last argument, and cutoffs and enabled flags have no
        /// entry here. If entries are applied in the listed order, a stored true for
        /// Iso2954Compatible runs its setter after the slopes, attenuations and notch, replacing
        /// them with the ISO defaults.
        /// </summary>
        public static readonly PersistedElementDefinition<FrequencySpanParameters> PersistanceDefinition =
            new PersistedElementDefinition<FrequencySpanParameters>("ch.alrabex.core.bases.common.configuration.frequencyspan.referenceframespanparameters",
                new IPropertyDefinition<FrequencySpanParameters>[]
                {
                    new ObjectDefinition<FrequencySpanParameters, PhysicalValue>("HighPassTransitionBandwidthSlope", parameters => parameters.HighPassTransitionBandwidthSlope, (parameters, highPassTransitionBandwidthSlope) => parameters.HighPassTransitionBandwidthSlope = highPassTransitionBandwidthSlope),
                    new ObjectDefinition<FrequencySpanParameters, PhysicalValue>("HighPassCutOffFrequencyAttenuation", parameters => parameters.HighPassCutOffFrequencyAttenuation, (parameters, highPassCutOffFrequencyAttenuation) => parameters.HighPassCutOffFrequencyAttenuation = highPassCutOffFrequencyAttenuation),
                    new ObjectDefinition<FrequencySpanParameters, PhysicalValue>("LowPassTransitionBandwidthSlope", parameters => parameters.LowPassTransitionBandwidthSlope, (parameters, lowPassTransitionBandwidthSlope) => parameters.LowPassTransitionBandwidthSlope = lowPassTransitionBandwidthSlope),
                    new ObjectDefinition<FrequencySpanParameters, PhysicalValue>("LowPassCutOffFrequencyAttenuation", parameters => parameters.LowPassCutOffFrequencyAttenuation, (parameters, lowPassCutOffFrequencyAttenuation) => parameters.LowPassCutOffFrequencyAttenuation = lowPassCutOffFrequencyAttenuation),
                    new ObjectDefinition<FrequencySpanParameters, PhysicalValue> ("NotchFilterFrequency",parameters => parameters.NotchFilterFrequency, (parameters,notchFilterFrequency) => parameters.NotchFilterFrequency = notchFilterFrequency),
                    new ObjectDefinition<FrequencySpanParameters, bool>("Iso2954Compatible", parameters => parameters.Iso2954Compatible, (parameters, iso2954Compatible) => parameters.Iso2954Compatible = iso2954Compatible),
                    new ObjectDefinition<FrequencySpanParameters, bool> ("HighPassCutOffFrequencyLowLatencyModeEnabled",parameters => parameters.HighPassCutOffFrequencyLowLatencyModeEnabled, (parameters,lowLatencyModeEnabled) => parameters.HighPassCutOffFrequencyLowLatencyModeEnabled = lowLatencyModeEnabled),
                }, CutoffFrequenciesParameters.PersistanceDefinition);

        #endregion Persistance
    }
}
