/*
 * Holds the transducer stage of a sensor chain: the chosen transducer, its option and its
 * signal-converter parameters, each stored through GetValue/SetValue under a string key matching
 * the persistence definition. A static definition maps those three keys to getters and setters so
 * the persistence layer can build and fill instances. SetNewTransducer is the entry point for
 * swapping transducers: it re-picks an option the new transducer offers, resets parameters to that
 * option's defaults, lets the chain's conditioner and galvanic separator reset if needed, then
 * raises AllSensorComponentsChanged. Equality and hashing compare the same three values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration
{
    public class TransducerConfiguration : SensorComponentConfiguration, IEquatable<TransducerConfiguration>
    {
        public static readonly PersistedElementDefinition<TransducerConfiguration> PersistanceDefinition;
        static TransducerConfiguration()
        {
            string @namespace = "XsAccess";
            IPropertyDefinition<TransducerConfiguration>[] propertyDefinitions = new IPropertyDefinition<TransducerConfiguration>[3]
            {
                new ObjectDefinition<TransducerConfiguration, Transducer>("Transducer", (TransducerConfiguration conf) => conf.Transducer, delegate(TransducerConfiguration conf, Transducer t)
                {
                    conf.Transducer = t;
                }, isPublic: true),
                new ObjectDefinition<TransducerConfiguration, TransducerOption>("TransducerOption", (TransducerConfiguration conf) => conf.TransducerOption, delegate(TransducerConfiguration conf, TransducerOption o)
                {
                    conf.TransducerOption = o;
                }, isPublic: true),
                new ObjectDefinition<TransducerConfiguration, SensorComponentSignalConverterParameters>("TransducerParameters", (TransducerConfiguration conf) => conf.TransducerParameters, delegate(TransducerConfiguration conf, SensorComponentSignalConverterParameters param)
                {
                    conf.TransducerParameters = param;
                }, isPublic: true)
            };
            // The factory yields an instance whose constructor already sets linear input
            // parameters, which the persisted "TransducerParameters" value can then replace.
            PersistanceDefinition = new PersistedElementDefinition<TransducerConfiguration>(@namespace, propertyDefinitions, () => new TransducerConfiguration(), SensorComponentConfiguration.PersistanceDefinition, null);
        }

        public override event EventHandler AllSensorComponentsChanged;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        public Transducer Transducer
        {
            get
            {
                return GetValue<Transducer>("Transducer");
            }
            private set
            {
                SetValue(value, "Transducer");
            }
        }

        public TransducerOption TransducerOption
        {
            get
            {
                return GetValue<TransducerOption>("TransducerOption");
            }
            private set
            {
                // Clearing the option first resets the current parameters, so values tied to the
                // old option don't remain.
                if (value == null)
                {
                    TransducerParameters.Reset();
                }
                SetValue(value, "TransducerOption");
            }
        }

        public SensorComponentSignalConverterParameters TransducerParameters
        {
            get
            {
                return GetValue<SensorComponentSignalConverterParameters>("TransducerParameters");
            }
            private set
            {
                SetValue(value, "TransducerParameters");
            }
        }

        public TransducerConfiguration()
        {
            // Gives every new instance non-null parameters, which the option setter's Reset and
            // SetDefaults rely on.
            TransducerParameters = new LinearSignalConverterInputParameters();
        }

        public override SensorComponentConfiguration Copy()
        {
            // Initializer assignments run in order, so the copied parameters are set after the
            // option setter may have reset the defaults and are not overwritten by it.
            return new TransducerConfiguration
            {
                Transducer = Transducer,
                TransducerOption = TransducerOption,
                TransducerParameters = (SensorComponentSignalConverterParameters)(object)TransducerParameters?.Copy()
            };
        }

        public void SetNewTransducer(Transducer transducer)
        {
            Transducer = transducer;
            // A true result means SetTransducerOptionAndResetParameters already ran ResetChain, so
            // it is called here only on the false path, once either way.
            if (!ResetTransducerOptionIfNeeded())
            {
                ResetChain();
            }
            // Runs after the option and chain resets, and the event is raised last, after all of
            // these updates.
            SensorChain?.ResetSensorOkCheckParametersIfNeeded();
            AllSensorComponentsChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool ResetTransducerOptionIfNeeded()
        {
            // Null when there is no transducer; that case clears the option below.
            IEnumerable<TransducerOption> availableOptions = Transducer?
                .GetAvailableOptions(SensorChain, getOnlyInternalOptions: false);
            if (availableOptions != null)
            {
                // If the current option is still offered it is kept. Otherwise the first offered
                // option is taken, or null when the list is empty; if that equals the current
                // value (both null), nothing changes and false is returned.
                if (TransducerOption == null || !availableOptions.Contains(TransducerOption))
                {
                    TransducerOption value = availableOptions.FirstOrDefault();
                    if (object.Equals(value, TransducerOption))
                    {
                        return false;
                    }
                    SetTransducerOptionAndResetParameters(value);
                    return true;
                }
                return false;
            }
            // Returns true even when the option was already null, so the chain is still reset.
            SetTransducerOptionAndResetParameters(null);
            return true;
        }

        public void SetTransducerOptionAndResetParameters(TransducerOption option)
        {
            TransducerOption = option;
            // Defaults are written into the existing parameters object only when an option is set;
            // for null the setter has already reset it.
            TransducerOption?.SetDefaults(TransducerParameters);
            ResetChain();
        }

        public bool Equals(TransducerConfiguration other)
        {
            if (other == null)
            {
                return false;
            }
            if (this == other)
            {
                return true;
            }
            return object.Equals(Transducer, other.Transducer) && object.Equals(TransducerOption, other.TransducerOption) && object.Equals(TransducerParameters, other.TransducerParameters);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (this == obj)
            {
                return true;
            }
            // Exact type match, so an instance never equals one of a derived type even with equal
            // values.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TransducerConfiguration)obj);
        }

        public override int GetHashCode()
        {
            // With non-null option this is ((hT * 397) ^ hO) * 397 ^ hP; e.g. hT=1, hO=2, hP=3
            // gives (397 ^ 2) * 397 ^ 3 = 399 * 397 ^ 3 = 158403 ^ 3 = 158400.
            int obj = (Transducer?.GetHashCode() ?? 0) * 397;
            int? obj2 = TransducerOption?.GetHashCode();
            int? obj3;
            if (!obj2.HasValue)
            {
                obj3 = null;
            }
            else
            {
                obj3 = obj ^ obj2.GetValueOrDefault();
            }
            int? num2 = obj3;
            return (num2.GetValueOrDefault() * 397) ^ ((TransducerParameters != null) ? TransducerParameters.GetHashCode() : 0);
        }

        private void ResetChain()
        {
            // Both reset calls run independently, so one reporting a change does not skip the
            // other.
            bool flag = false;
            bool flag2 = false;
            if (base.SensorChain != null)
            {
                if (base.SensorChain.ConditionerConfiguration != null)
                {
                    flag = base.SensorChain.ConditionerConfiguration.ResetConditionerIfNeeded();
                }
                if (base.SensorChain.GalvanicSeparatorConfiguration != null)
                {
                    flag2 = base.SensorChain.GalvanicSeparatorConfiguration.ResetGalvanicSeparatorIfNeeded();
                }
            }
            // Limits and sensitivity are recomputed only when the conditioner or galvanic
            // separator actually reset.
            if (flag || flag2)
            {
                base.SensorChain?.SensorOkCheckParameters.SetDefaultLimits(base.SensorChain);
                base.SensorChain?.CalculateSensorSystemSensitivity();
            }
        }
    }
}
