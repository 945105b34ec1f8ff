using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;

namespace ch.AlraBex.Lantaria.ModbusServer
{
    /// <summary>
    /// Validation attribute used to validate the stop bits
    /// </summary>
    public class StopBitsValidatorAttribute : ValidationAttribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resultMessageGuid">ResultMessageGuid</param>
        public StopBitsValidatorAttribute(string resultMessageGuid)
            : base(resultMessageGuid)
        {
        }

        /// <summary>
        /// Gets the validator
        /// </summary>
        /// <returns>The validator</returns>
        public override Validator GetValidator()
        {
            // A new validator is created per call, and it holds no instance state.
            return new StopBitsValidator();
        }
    }

    /// <summary>
    /// Validator for <see cref="StopBitsValidatorAttribute"/>
    /// </summary>
    public class StopBitsValidator : Validator
    {
        /// <summary>
        /// StopBits.None is not listed, so it fails, as does any integer cast to StopBits outside
        /// these three values.
        /// </summary>
        private static readonly List<StopBits> m_availableValues = new List<StopBits>
        {
            StopBits.One, StopBits.OnePointFive, StopBits.Two
        };

        /// <summary>
        /// Check if the specified property of configurationNode is valid
        /// </summary>
        /// <remarks>
        /// The Implementation should check only if the value is logically valid, 
        /// not if it is semantically ok too. 
        /// </remarks>
        /// <param name="configurationNode">The configuration in which is defined the property to check</param>
        /// <param name="property">The property to check</param>
        /// <returns>True if the property is valid</returns>
        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            // StopBits is read directly, whatever property the attribute sits on. Any node that is
            // not a SerialInterface fails.
            if (configurationNode is SerialInterface)
            {
                var serialInterface = configurationNode as SerialInterface;
                return m_availableValues.Contains(serialInterface.StopBits);
            }

            return false;
        }
    }
}
