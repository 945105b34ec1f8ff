/*
 * Attribute that attaches EntitiesFeatureValidator with a fixed message resource key at Warning
 * level, so a failed entity check is reported as a warning. It takes no arguments.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class EntitiesFeatureValidationAttribute : ValidationAttribute
{
    public EntitiesFeatureValidationAttribute()
        : base( _Sources.Networks.XmcConfiguration.RES_XMCConfiguration.EFDLMRHHWTNBJNAUMWXITPXLPLBLX, ValidationResultLevel.Warning ) { }

    public override Validator GetValidator()
    {
        return new EntitiesFeatureValidator();
    }
}
