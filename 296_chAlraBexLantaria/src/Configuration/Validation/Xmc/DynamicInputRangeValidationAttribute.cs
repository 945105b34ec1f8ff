/*
 * Attribute that binds a property to DynamicInputRangeValidator. It hands the given message
 * resource key to the base and builds a new validator on each GetValidator call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class DynamicInputRangeValidationAttribute : ValidationAttribute
{
    public DynamicInputRangeValidationAttribute( string resultMessageGuid ) : base( resultMessageGuid ) { }

    public override Validator GetValidator()
    {
        return new DynamicInputRangeValidator();
    }
}
