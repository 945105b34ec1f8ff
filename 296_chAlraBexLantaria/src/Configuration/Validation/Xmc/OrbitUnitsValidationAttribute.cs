/*
 * Attribute that attaches OrbitUnitsValidator with a message resource key and result level chosen
 * by the caller, building a new validator on each GetValidator call.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class OrbitUnitsValidationAttribute : ValidationAttribute
{
    public OrbitUnitsValidationAttribute( String resultMessageGuid, ValidationResultLevel level ) : base( resultMessageGuid, level ) { }

    public override Validator GetValidator()
    {
        return new OrbitUnitsValidator();
    }
}
