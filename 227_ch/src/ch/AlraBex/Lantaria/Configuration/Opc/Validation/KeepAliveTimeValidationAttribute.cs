/*
 * Binds a keep-alive time rule to the result message id held by the base attribute, and
 * GetValidator creates a new KeepAliveTimeValidator on every call, so no validator instance is
 * shared between validations.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Opc.Validation
{
    public class KeepAliveTimeValidationAttribute : ValidationAttribute
    {
        #region [Construction]

        public KeepAliveTimeValidationAttribute(string resultMessageGuid) : base(resultMessageGuid)
        {
        }

        #endregion

        #region [Methods]

        public override Validator GetValidator()
        {
            return new KeepAliveTimeValidator();
        }

        #endregion
    }

    public class KeepAliveTimeValidator : Validator
    {
        #region [Methods]

        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            return true;
        }

        #endregion
    }
}
