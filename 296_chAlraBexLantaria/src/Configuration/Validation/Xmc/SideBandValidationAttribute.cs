using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class SideBandValidationAttribute : ValidationAttribute
{
    public SideBandValidationAttribute( string resultMessageGuid ) : base( resultMessageGuid ) { }

    public override Validator GetValidator()
    {
        return new SideBandValidator();
    }
}
