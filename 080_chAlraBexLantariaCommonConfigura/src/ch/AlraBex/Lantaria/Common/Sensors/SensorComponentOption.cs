/*
 * Describes a sensor component option whose identity is a Guid: equality and hashing use only Id,
 * and object Equals also requires the same runtime type. Defaults are applied by delegating to the
 * held default-parameters object. Subclasses decide whether the option applies to a sensor chain
 * and whether output sensitivity may be set manually.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
    public abstract class SensorComponentOption : IEquatable<SensorComponentOption>
    {
        public Guid Id { get; }

        public SensorComponentSignalConverterDefaultParameters DefaultParameters { get; }

        public virtual string DebugInfo =>
            DefaultParameters.DebugInfo;

        public abstract bool CanManuallySetOutputSensitivity { get; }

        public abstract bool IsApplicableToSensorComponentsOptions(
            Configuration.Sensors.ComposedSensorChain sensorChain,
            bool onlyCheckPrecedingElementsInTheSensorChain);

        public abstract bool IsApplicableToSensorComponents(Configuration.Sensors.ComposedSensorChain sensorChain);

        protected SensorComponentOption(
            Guid id,
            SensorComponentSignalConverterDefaultParameters defaultParameters)
        {
            Id = id;
            DefaultParameters = defaultParameters;
        }

        /// <summary>
        /// The base version reports no range: it returns false with both bounds left at default.
        /// Subclasses override it to supply a range.
        /// </summary>
        public virtual bool GetSensitivityRange(
            Configuration.Sensors.ComposedSensorChain sensorChain,
            out (Sensitivity MinimumSensitivity, Sensitivity MaximumSensitivity) sensitivityRange)
        {
            sensitivityRange = (default, default);
            return false;
        }

        public void SetDefaults(SensorComponentSignalConverterParameters parameters) =>
            DefaultParameters.SetDefaults(parameters);

        /// <summary>
        /// The base version is only a guard. It throws when manual setting is unsupported and
        /// otherwise does nothing, so overrides that call base inherit this check.
        /// </summary>
        public virtual void SetOutputSensitivityManually(
            SensorComponentSignalConverterParameters parameters,
            float value)
        {
            if (!CanManuallySetOutputSensitivity)
            {
                throw new InvalidOperationException("This SensorComponentOption cannot set the output sensitivity manually.");
            }
        }

        public bool Equals(SensorComponentOption other)
        {
            if (other is null)
            {
                return false;
            }

            return ReferenceEquals(this, other) || Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            // Because && binds tighter than ||, two options of different runtime types are unequal
            // even when their Ids match.
            return ReferenceEquals(this, obj) || obj.GetType() == GetType() && Equals((SensorComponentOption)obj);
        }

        /// <summary>
        /// The hash is taken from Id alone, so options that compare equal always share a hash.
        /// </summary>
        public override int GetHashCode() =>
            Id.GetHashCode();
    }
}
