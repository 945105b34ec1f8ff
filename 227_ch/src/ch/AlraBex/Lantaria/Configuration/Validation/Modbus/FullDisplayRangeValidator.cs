using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Opc;
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Modbus
{
    /// <summary>
    /// Validates that the full display range is present and the maximum is greater than the minimum.
    /// </summary>
    public class FullDisplayRangeValidator : Validator
    {
        #region Overrides of Validator

        /// <inheritdoc cref="Validator.IsValid"/>
        /// <remarks>Validates that the full display range is present and the maximum is greater than the minimum.</remarks>
        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            // Only applies to data tags; any other node type is a usage error and throws instead
            // of returning false.
            if (configurationNode is OpcDataEntity opcDataEntity)
            {
                // Validation succeeds if both min and max full display range values are set
                // and maximum value is greater than minimum value.
                if (opcDataEntity.MaxFullDisplayValue != null &&
                    opcDataEntity.MinFullDisplayValue != null &&
                    opcDataEntity.MaxFullDisplayValue.ConvertToReference().Value > opcDataEntity.MinFullDisplayValue.ConvertToReference().Value)
                {
                    return true;
                }
            }
            else
            {
                throw new ArgumentException(nameof(configurationNode));
            }

            // A missing limit, or equal limits such as min 50 and max 50, fails; min 0 and max 100
            // passes.
            return false;
        }

        #endregion
    }
}
