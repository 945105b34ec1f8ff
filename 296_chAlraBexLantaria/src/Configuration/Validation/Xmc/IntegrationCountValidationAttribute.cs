/*
 * Attribute that attaches IntegrationCountValidator with the given message resource key, building
 * a new validator on each GetValidator call.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class IntegrationCountValidationAttribute : ValidationAttribute
{
    public IntegrationCountValidationAttribute( String resultMessageGuid ) : base( resultMessageGuid ) { }

    public override Validator GetValidator()
    {
        return new IntegrationCountValidator();
    }
}
