using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class SpeedDataEntityValidationAttribute : ValidationAttribute
{
    public SpeedDataEntityValidationAttribute( string resultMessageGuid, ValidationResultLevel level ) : base( resultMessageGuid, level ) { }

    public override Validator GetValidator()
    {
        return new SpeedDataEntityValidator();
    }
}
