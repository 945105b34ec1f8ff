using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.ModbusServer
{
    /// <summary>
    /// Validation attribute used to validate the baud rate
    /// </summary>
    public class BaudRateValidatorAttribute : ValidationAttribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resultMessageGuid">ResultMessageGuid</param>
        public BaudRateValidatorAttribute(string resultMessageGuid) 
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
            return new BaudRateValidator();
        }
    }


    /// <summary>
    /// Validator for <see cref="BaudRateValidatorAttribute"/>
    /// </summary>
    public class BaudRateValidator : Validator
    {
        /// <summary>
        /// Only these exact rates pass. For example, 14400 is rejected because it is not listed.
        /// </summary>
        private static readonly List<int> m_availableValues = new List<int>
        {
            110, 300, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200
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
            // BaudRate is read directly, whatever property the attribute sits on. Any node that is
            // not a SerialInterface fails.
            if (configurationNode is SerialInterface)
            {
                var serialInterface = configurationNode as SerialInterface;
                return m_availableValues.Contains(serialInterface.BaudRate);
            }

            return false;
        }
    }
}
