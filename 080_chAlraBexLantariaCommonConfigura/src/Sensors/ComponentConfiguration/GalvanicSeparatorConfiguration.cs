/*
 * Holds a sensor chain's galvanic separator, its option and its signal-converter parameters, using
 * the same stored-value and persistence scheme as the conditioner configuration. Options are
 * always queried with the whole-chain flag set to false. Changing the separator first rechecks the
 * conditioner's options, then the separator's own option, then recomputes sensor-ok limits and
 * sensitivity, and finally raises AllSensorComponentsChanged. ConditionerConfiguration's chain
 * reset calls ResetGalvanicSeparatorIfNeeded, so a conditioner change also reaches this class.
 * Copy and equality cover the three stored values.
 */
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration
{
    public class GalvanicSeparatorConfiguration : SensorComponentConfiguration, IEquatable<GalvanicSeparatorConfiguration>
    {
        #region Static Fields and Constants

        /// <summary>
        /// Built once in the static constructor and returned by ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<GalvanicSeparatorConfiguration> PersistanceDefinition;

        #endregion


        #region Constructors and Destructor

        public GalvanicSeparatorConfiguration()
        {
            // The option setter resets this object when the option is cleared, so it must not be
            // null.
            GalvanicSeparatorParameters = new LinearSignalConverterInputParameters();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised at the end of SetNewGalvanicSeparator.
        /// </summary>
        public override event EventHandler AllSensorComponentsChanged;

        #endregion
        #region Public Properties

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public GalvanicSeparator GalvanicSeparator
        {
            get => GetValue<GalvanicSeparator>();
            // Outside code changes the separator only through SetNewGalvanicSeparator, which runs
            // the dependent resets.
            private set => SetValue(value, nameof(GalvanicSeparator));
        }

        public GalvanicSeparatorOption GalvanicSeparatorOption
        {
            get => GetValue<GalvanicSeparatorOption>();
            // Clearing the option wipes the parameters before the null is stored.
            private set
            {
                if (value == null)
                    GalvanicSeparatorParameters.Reset();
                SetValue(value, nameof(GalvanicSeparatorOption));
            }
        }

        public SensorComponentSignalConverterParameters GalvanicSeparatorParameters
        {
            get => GetValue<SensorComponentSignalConverterParameters>();
            private set => SetValue(value, nameof(GalvanicSeparatorParameters));
        }

        #endregion


        #region Static Constructor

        static GalvanicSeparatorConfiguration()
        {
            const string persistanceTag = nameof(GalvanicSeparatorConfiguration);
            // The persisted names are "GalvanicSeparator", "Option" and "Parameters". The
            // parameters name here differs from the conditioner's. These setters bypass the reset
            // logic.
            var definition = new IPropertyDefinition<GalvanicSeparatorConfiguration>[]
                             {
                                 new ObjectDefinition<GalvanicSeparatorConfiguration, GalvanicSeparator>("GalvanicSeparator", conf => conf.GalvanicSeparator, (conf, g) => conf.GalvanicSeparator = g, true),
                                 new ObjectDefinition<GalvanicSeparatorConfiguration, GalvanicSeparatorOption>("Option", conf => conf.GalvanicSeparatorOption, (conf, o) => conf.GalvanicSeparatorOption = o, true),
                                 new ObjectDefinition<GalvanicSeparatorConfiguration, SensorComponentSignalConverterParameters>("Parameters", conf => conf.GalvanicSeparatorParameters, (conf, param) => conf.GalvanicSeparatorParameters = param, true),
                             };
            // The last argument chains the base class definition, so inherited properties are
            // persisted too.
            PersistanceDefinition = new PersistedElementDefinition<GalvanicSeparatorConfiguration>(persistanceTag, definition, () => new GalvanicSeparatorConfiguration(), SensorComponentConfiguration.PersistanceDefinition);
        }

        #endregion


        #region Other Members

        /// <summary>
        /// Separator and option are shared by reference, and the parameters are duplicated through
        /// Copy. A null parameters value stays null.
        /// </summary>
        public override SensorComponentConfiguration Copy()
        {
            return new GalvanicSeparatorConfiguration
                   {
                       GalvanicSeparator = GalvanicSeparator,
                       GalvanicSeparatorOption = GalvanicSeparatorOption,
                       GalvanicSeparatorParameters = (SensorComponentSignalConverterParameters)GalvanicSeparatorParameters?.Copy(),
                   };
        }

        /// <summary>
        /// With no separator selected, nothing is checked and the result is false. Otherwise, if
        /// the separator has no available options in this chain, it is swapped for the first
        /// separator that has some, or for null, and the result is true. If it still qualifies,
        /// only its option is rechecked and the result is false.
        /// </summary>
        public bool ResetGalvanicSeparatorIfNeeded()
        {
            if (GalvanicSeparator == null)
                return false;
            // Deferred query, enumerated once by Contains and again by FirstOrDefault.
            var availableGalvanicSeparators = GalvanicSeparators.AllGalvanicSeparators.Where(g => g.GetAvailableOptions(SensorChain, false).Any());
            if (GalvanicSeparator == null || !availableGalvanicSeparators.Contains(GalvanicSeparator))
            {
                SetNewGalvanicSeparator(availableGalvanicSeparators.FirstOrDefault());
                return true;
            }

            ResetGalvanicSeparatorOptionIfNeeded();
            return false;
        }

        /// <summary>
        /// Returns whether the separator's option was reset, not whether the separator changed.
        /// </summary>
        public bool SetNewGalvanicSeparator(GalvanicSeparator galvanicSeparator)
        {
            GalvanicSeparator = galvanicSeparator;
            // The conditioner's options depend on the rest of the chain, so they are rechecked
            // before the separator's own option.
            if (SensorChain?.ConditionerConfiguration?.Conditioner != null)
                SensorChain.ConditionerConfiguration.ResetConditionerOptionIfNeeded(false);
            // A reset option has already run ResetChain through
            // SetGalvanicSeparatorOptionAndResetParameters. ResetChain is called directly only
            // when the option was kept.
            var resetGalvanicSeparatorOption = ResetGalvanicSeparatorOptionIfNeeded();
            if (!resetGalvanicSeparatorOption)
                ResetChain();
            SensorChain?.ResetSensorOkCheckParametersIfNeeded();
            AllSensorComponentsChanged?.Invoke(this, EventArgs.Empty);
            return resetGalvanicSeparatorOption;
        }

        /// <summary>
        /// Returns true when the option was replaced: a null or unavailable option becomes the
        /// first available one, or null when the list is empty. A null separator clears the option.
        /// </summary>
        public bool ResetGalvanicSeparatorOptionIfNeeded()
        {
            var availableOptions = GalvanicSeparator?.GetAvailableOptions(SensorChain, false);
            if (availableOptions != null)
            {
                if (GalvanicSeparatorOption == null || !availableOptions.Contains(GalvanicSeparatorOption))
                {
                    SetGalvanicSeparatorOptionAndResetParameters(availableOptions.FirstOrDefault());
                    return true;
                }

                return false;
            }

            SetGalvanicSeparatorOptionAndResetParameters(null);
            return true;
        }

        /// <summary>
        /// A null option resets the parameters through the setter. A non-null option writes its
        /// defaults into the existing parameters. ResetChain always follows.
        /// </summary>
        public void SetGalvanicSeparatorOptionAndResetParameters(GalvanicSeparatorOption option)
        {
            GalvanicSeparatorOption = option;
            GalvanicSeparatorOption?.SetDefaults(GalvanicSeparatorParameters);
            ResetChain();
        }

        #endregion
        #region IEquatable<GalvanicSeparatorConfiguration> Members

        /// <summary>
        /// Member-wise comparison. Two null values compare equal.
        /// </summary>
        public bool Equals(GalvanicSeparatorConfiguration other)
        {
            if (ReferenceEquals(other, null))
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(GalvanicSeparator, other.GalvanicSeparator) &&
                   Equals(GalvanicSeparatorOption, other.GalvanicSeparatorOption) &&
                   Equals(GalvanicSeparatorParameters, other.GalvanicSeparatorParameters);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires an exact runtime type match.
            return obj.GetType() == GetType() && Equals((GalvanicSeparatorConfiguration)obj);
        }

        /// <summary>
        /// Combines the three hashes with the multiplier 397, and unchecked lets the arithmetic
        /// wrap around.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = GalvanicSeparator?.GetHashCode() ?? 0;
                hashCode = ((hashCode * 397) ^ GalvanicSeparatorOption?.GetHashCode()) ?? 0;
                hashCode = (hashCode * 397) ^ (GalvanicSeparatorParameters != null ? GalvanicSeparatorParameters.GetHashCode() : 0);
                return hashCode;
            }
        }

        #endregion

        #region Other Members

        /// <summary>
        /// Unlike the conditioner's version, this only recalculates sensor-ok default limits and
        /// sensitivity, because it touches no other component.
        /// </summary>
        private void ResetChain()
        {
            SensorChain?.SensorOkCheckParameters.SetDefaultLimits(SensorChain);
            SensorChain?.CalculateSensorSystemSensitivity();
        }

        #endregion
    }
}
