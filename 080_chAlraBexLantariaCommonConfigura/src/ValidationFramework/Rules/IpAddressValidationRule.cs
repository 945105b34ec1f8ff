/*
 * Accepts a selected string only when it is a dotted IPv4 address with four decimal parts from 0
 * to 255. Null and non-matching strings both fail. When no custom template is given, the rule uses
 * the shared host-name-or-IP message.
 */
using System;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Common;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public class IpAddressValidationRule<T> : ValidationRule<T, string> 
        where T : ConfigurationValidable
    {
        private const string IP_ADDRESS_PATTERN = @"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$";

        public IpAddressValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, string>> valueGetter,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(level, errorTemplate ?? (_ => ValidationRule.HostNameOrIpAddressValidation_DefaultMessage), valueGetter, isApplicable, propertyChainGetterOverride)
        {
        }

        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            var value = ValueGetter(validable);

            // The null check comes first, because Regex.IsMatch throws on a null input.
            if (value != null && Regex.IsMatch(value, IP_ADDRESS_PATTERN))
            {
                error = null;
                return true;
            }

            error = GenerateResult(validable);
            return false;
        }
    }
}
