/*
 * Accepts a string only when TcpUtil.TryParseIPAddresses parses it; null, non-string values and
 * unparsable text all get the same localized error.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;

namespace ch.AlraBex.Lantaria.Validation;

[AttributeUsage(AttributeTargets.Property)]
public class IpAddressesValidationAttribute : ValidationAttribute
{
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        if (value is not string addressesStr || !TcpUtil.TryParseIPAddresses(addressesStr, out IEnumerable<IPAddress>? addresses))
        {
            return new ValidationResult(Localization.Common.CommonControls.IpAddresses_NotValid);
        }

        return ValidationResult.Success;
    }
}
