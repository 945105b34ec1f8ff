using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.TransferFunctions;
using static ch.AlraBex.Lantaria.Localization.Common.TransferFunctions;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
    /// <summary>
    /// Represents the configuration parameters for a gain converter.
    /// </summary>
    public class GainConverterInputParameters : SensorComponentSignalConverterParameters, IEquatable<GainConverterInputParameters>
    {
        #region Fields
        /// <summary>
        /// Contains the persistance definition of the object (to store the object, to get informations about it.
        /// </summary>
        public static readonly PersistedElementDefinition<GainConverterInputParameters> PersistanceDefinition =
            new PersistedElementDefinition<GainConverterInputParameters>(
                "GainConverterInputParameters",
                new IPropertyDefinition<GainConverterInputParameters>[]
                {
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<GainConverterInputParameters, float>(
                        "Gain",
                        conf => conf.Gain,
                        (conf, o) => conf.Gain = o,
                        true)
                },
                () => new GainConverterInputParameters(), SensorComponentSignalConverterParameters.PersistanceDefinition);
        #endregion

        #region Properties
        /// <summary>
        /// Gets the type of the transfer function.
        /// </summary>
        /// <value>The type of the transfer function.</value>
        public override TransferFunctionType TransferFunctionType =>
            TransferFunctionTypes.GainConverter;

        /// <summary>
        /// Gets the persistance definition of the current object.
        /// </summary>
        /// <value>The <see cref="PersistedElementDefinition" />.</value>
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        /// <summary>
        /// Gets the input unit of the transfer function.
        /// </summary>
        public override Unit InputUnit =>
            InputRange.Unit;

        /// <summary>
        /// Gets the output unit of the transfer function.
        /// </summary>
        public override Unit OutputUnit =>
            OutputRange.Unit;

        /// <summary>
        /// Gets or sets the gain.
        /// </summary>
        public float Gain
        {
            // The value is held in the base class's value store, not in a field, so Copy, Reset
            // and persistence all go through this property.
            get => GetValue<float>();

            set => SetValue(value);
        }
        #endregion

        #region Construction and Cleanup
        /// <summary>
        /// Initializes a new instance of the <see cref="GainConverterInputParameters" /> class.
        /// </summary>
        public GainConverterInputParameters()
        {
            Initialize();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Resets the object.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            // Reset leaves Gain at 0, not the constructor's 1. A reset object therefore does not
            // equal a freshly constructed one.
            Gain = 0;
        }

        /// <summary>
        /// Creates a deep copy of the current object.
        /// </summary>
        /// <returns>The new deep copy.</returns>
        public override ITransferFunctionInputParameters Copy()
        {
            // The constructor has already set Gain to 1, and this initializer overwrites it with
            // the source value. CopyBase then copies the inherited state onto the new object.
            var copy = new GainConverterInputParameters
            {
                Gain =
                    Gain
            };

            CopyBase(copy);

            return copy;
        }

        /// <summary>
        /// Determines whether the specified <see cref="GainConverterInputParameters" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="GainConverterInputParameters" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(GainConverterInputParameters other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The static object.Equals boxes both floats and uses float.Equals. Two NaN gains
            // compare equal, and 0 equals -0, which keeps this consistent with Gain.GetHashCode.
            return base.Equals(other) && Equals(Gain, other.Gain);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type match is required, so an instance of a derived class is never equal to a
            // base instance with the same values.
            return obj.GetType() == GetType() && Equals((GainConverterInputParameters)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="System.Object"/>.
        /// </returns>
        public override int GetHashCode() =>
            (((TransferFunctionType.GetHashCode() * 397) ^ base.GetHashCode()) * 397) ^ Gain.GetHashCode();

        /// <summary>
        /// Checks the parameters and creates a collection of invalid parameters.
        /// </summary>
        /// <param name="results">The result collection.</param>
        /// <returns>
        /// 	<c>true</c> if all parameters are okay, otherwise <c>false</c>.
        /// </returns>
        public override bool CheckParameters(ref List<TransferFunctionResultInfo> results)
        {
            // The base checks run first and append to the same list. Results are added, never
            // cleared, so results must not be null. If the base already failed, ok stays false.
            var ok = base.CheckParameters(ref results);

            // GainConverterInputParameters: Gain
            if (float.IsInfinity(Gain) || float.IsNaN(Gain))
            {
                // Only infinite and NaN gains are rejected. A zero or negative gain passes this
                // check.
                results.Add(new TransferFunctionResultInfo(
                                this,
                                TransferFunctionErrorLevels.Error,
                                GainConverterInputParametersGainInvalid));
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// Initializes the current object.
        /// </summary>
        public void Initialize()
        {
            // A new object starts with a gain of 1, so an unconfigured converter passes its input
            // through unscaled.
            Gain = 1;
        }
        #endregion
    }
}
