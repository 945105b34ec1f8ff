/*
 * Holds a sensor chain's conditioner choice: the conditioner, one of its options, and the
 * signal-converter parameters that the option fills with defaults. Values live in the base class's
 * GetValue/SetValue store and are persisted through a static definition chained to the base
 * definition. Choosing a conditioner triggers a cascade. The option is checked against what the
 * conditioner offers for the current SensorChain, and the parameters get new defaults. Then the
 * transducer option, galvanic separator, sensor-ok limits and sensitivity are recomputed, and
 * AllSensorComponentsChanged is raised.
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
    public class ConditionerConfiguration : SensorComponentConfiguration, IEquatable<ConditionerConfiguration>
    {
        #region Static Fields and Constants

        /// <summary>
        /// Built once in the static constructor and returned by ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<ConditionerConfiguration> PersistanceDefinition;

        #endregion


        #region Constructors and Destructor

        public ConditionerConfiguration()
        {
            // The option setter calls Reset on this object when the option is cleared, so a null
            // here would throw a NullReferenceException on the first null option.
            ConditionerParameters = new LinearSignalConverterInputParameters();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised at the end of SetNewConditioner, after the chain has been recomputed.
        /// </summary>
        public override event EventHandler AllSensorComponentsChanged;

        #endregion
        #region Public Properties

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The private setter is used only by Copy, SetNewConditioner and the persistence setters.
        /// Outside code changes the conditioner through SetNewConditioner.
        /// </summary>
        public Conditioner Conditioner { get => GetValue<Conditioner>(); private set => SetValue(value, nameof(Conditioner)); }

        public ConditionerOption ConditionerOption
        {
            get => GetValue<ConditionerOption>();
            // Clearing the option wipes the parameters before the null is stored, so no parameters
            // are left over from an option that no longer applies.
            private set
            {
                if (value == null)
                    ConditionerParameters.Reset();
                SetValue(value, nameof(ConditionerOption));
            }
        }

        public SensorComponentSignalConverterParameters ConditionerParameters { get => GetValue<SensorComponentSignalConverterParameters>(); private set => SetValue(value, nameof(ConditionerParameters)); }

        #endregion


        #region Static Constructor

        static ConditionerConfiguration()
        {
            const string persistanceTag = nameof(ConditionerConfiguration);
            // Each entry pairs a persisted name with a getter and a setter. The setters write the
            // private properties directly, so loading skips the reset cascade of
            // SetNewConditioner.
            var definition = new IPropertyDefinition<ConditionerConfiguration>[]
                             {
                                 new ObjectDefinition<ConditionerConfiguration, Conditioner>("Conditioner", conf => conf.Conditioner, (conf, c) => conf.Conditioner = c, true),
                                 new ObjectDefinition<ConditionerConfiguration, ConditionerOption>("Option", conf => conf.ConditionerOption, (conf, o) => conf.ConditionerOption = o, true),
                                 new ObjectDefinition<ConditionerConfiguration, SensorComponentSignalConverterParameters>(nameof(ConditionerParameters), conf => conf.ConditionerParameters, (conf, param) => conf.ConditionerParameters = param, true),
                             };
            // New instances come from the public constructor, so they start with fresh linear
            // parameters before any loaded values are assigned.
            PersistanceDefinition = new PersistedElementDefinition<ConditionerConfiguration>(persistanceTag, definition, () => new ConditionerConfiguration(), SensorComponentConfiguration.PersistanceDefinition);
        }

        #endregion


        #region Other Members

        /// <summary>
        /// Conditioner and option are shared by reference, and only the parameters are duplicated.
        /// The initializer runs in order, so a null option first resets the new object's default
        /// parameters, and then the copied parameters replace them.
        /// </summary>
        public override SensorComponentConfiguration Copy()
        {
            return new ConditionerConfiguration
                   {
                       Conditioner = Conditioner,
                       ConditionerOption = ConditionerOption,
                       ConditionerParameters = (SensorComponentSignalConverterParameters)ConditionerParameters?.Copy(),
                   };
        }

        /// <summary>
        /// Returns true only when the conditioner itself was replaced. If the current conditioner,
        /// including null, has no option for the preceding chain elements, it switches to the first
        /// one that does, or to null if none qualifies. Otherwise only the option is rechecked, and
        /// the result is false even if the option changed.
        /// </summary>
        public bool ResetConditionerIfNeeded()
        {
            // The query is deferred and enumerated twice, by Contains and FirstOrDefault, so
            // GetAvailableOptions runs again on each pass.
            var availableConditioners = Conditioners.AllConditioners.Where(c => c.GetAvailableOptions(SensorChain, true).Any());
            if (!availableConditioners.Contains(Conditioner))
            {
                SetNewConditioner(availableConditioners.FirstOrDefault());
                return true;
            }

            ResetConditionerOptionIfNeeded(true);
            return false;
        }

        /// <summary>
        /// Whenever the option is reset, SetConditionerOptionAndResetParameters has already run
        /// ResetChain. So ResetChain runs here only when the option was kept, and the chain is
        /// recomputed exactly once either way.
        /// </summary>
        public void SetNewConditioner(Conditioner conditioner)
        {
            Conditioner = conditioner;
            if (!ResetConditionerOptionIfNeeded(true))
                ResetChain();
            SensorChain?.ResetSensorOkCheckParametersIfNeeded();
            AllSensorComponentsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns true when the option was replaced. For example, with available options {A, B}: a
        /// current C becomes A and returns true, while a current B is kept and returns false. An
        /// empty list sets the option to null, as does a null conditioner.
        /// </summary>
        public bool ResetConditionerOptionIfNeeded(bool onlyCheckPrecedingElementsInTheSensorChain)
        {
            var availableOptions = Conditioner?.GetAvailableOptions(SensorChain, onlyCheckPrecedingElementsInTheSensorChain);
            if (availableOptions != null)
            {
                if (ConditionerOption == null || !availableOptions.Contains(ConditionerOption))
                {
                    SetConditionerOptionAndResetParameters(availableOptions.FirstOrDefault());
                    return true;
                }

                return false;
            }

            SetConditionerOptionAndResetParameters(null);
            return true;
        }

        /// <summary>
        /// A null option resets the parameters through the property setter. A non-null option
        /// writes its defaults into the existing parameters object. ResetChain runs in both cases.
        /// </summary>
        public void SetConditionerOptionAndResetParameters(ConditionerOption option)
        {
            ConditionerOption = option;
            ConditionerOption?.SetDefaults(ConditionerParameters);
            ResetChain();
        }

        #endregion
        #region IEquatable<ConditionerConfiguration> Members

        /// <summary>
        /// Compares the three values with static object.Equals, so two null values count as equal.
        /// </summary>
        public bool Equals(ConditionerConfiguration other)
        {
            if (ReferenceEquals(other, null))
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(Conditioner, other.Conditioner) &&
                   Equals(ConditionerOption, other.ConditionerOption) &&
                   Equals(ConditionerParameters, other.ConditionerParameters);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires the exact same runtime type, so an instance of a subclass never equals an
            // instance of this class.
            return obj.GetType() == GetType() && Equals((ConditionerConfiguration)obj);
        }

        /// <summary>
        /// Mixes the three hashes with the multiplier 397. The unchecked block lets the
        /// multiplication wrap around instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = Conditioner?.GetHashCode() ?? 0;
                hashCode = ((hashCode * 397) ^ ConditionerOption?.GetHashCode()) ?? 0;
                hashCode = (hashCode * 397) ^ (ConditionerParameters != null ? ConditionerParameters.GetHashCode() : 0);
                return hashCode;
            }
        }

        #endregion

        #region Other Members

        /// <summary>
        /// Recomputes the elements after this one. The transducer option is rechecked only when a
        /// transducer is set, then the galvanic separator is revalidated, then sensor-ok limits and
        /// sensitivity are recalculated. Each step is skipped when its piece of the chain is null.
        /// </summary>
        private void ResetChain()
        {
            if (SensorChain?.TransducerConfiguration?.Transducer != null)
                SensorChain.TransducerConfiguration.ResetTransducerOptionIfNeeded();
            SensorChain?.GalvanicSeparatorConfiguration?.ResetGalvanicSeparatorIfNeeded();
            SensorChain?.SensorOkCheckParameters?.SetDefaultLimits(SensorChain);
            SensorChain?.CalculateSensorSystemSensitivity();
        }

        #endregion
    }
}
