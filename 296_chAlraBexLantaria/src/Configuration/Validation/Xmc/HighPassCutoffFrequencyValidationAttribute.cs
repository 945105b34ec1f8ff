/*
 * Attribute that attaches HighPassCutoffFrequencyValidator with a fixed message resource key at
 * Warning level, so a cutoff that does not suit the channel coupling is reported as a warning.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class HighPassCutoffFrequencyValidationAttribute : ValidationAttribute
{
    public HighPassCutoffFrequencyValidationAttribute()
        : base( _Sources.Networks.XmcConfiguration.RES_XMCConfiguration.EFDLMRHHWTGGKGEFWVUMIOXJAGFT, ValidationResultLevel.Warning ) { }

    public override Validator GetValidator()
    {
        return new HighPassCutoffFrequencyValidator();
    }
}
