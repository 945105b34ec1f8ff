/*
 * Attribute that attaches FullDisplayRangeValidator at Warning level with the given message
 * resource key, creating a new validator on each GetValidator call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class FullDisplayRangeValidationAttribute : ValidationAttribute
{
    public FullDisplayRangeValidationAttribute( string resultMessageGuid )
        : base( resultMessageGuid, ValidationResultLevel.Warning ) { }

    public override Validator GetValidator()
    {
        return new FullDisplayRangeValidator();
    }
}
