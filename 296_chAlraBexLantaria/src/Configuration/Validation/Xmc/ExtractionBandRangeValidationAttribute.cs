/*
 * Attribute that attaches ExtractionBandRangeValidator. It passes the given message resource key
 * to the base and builds a new validator on every GetValidator call.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class ExtractionBandRangeValidationAttribute : ValidationAttribute
{
    public ExtractionBandRangeValidationAttribute( String resultMessageGuid ) : base( resultMessageGuid ) { }

    public override Validator GetValidator()
    {
        return new ExtractionBandRangeValidator();
    }
}
