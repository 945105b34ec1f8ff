/*
 * Attribute for hysteresis properties, with the fixed key IDS_HYSTERESIS_VALIDATION and Warning
 * level, that creates a HysteresisValidator.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class HysteresisValidationAttribute : ValidationAttribute
  {
    public HysteresisValidationAttribute()
      : base("IDS_HYSTERESIS_VALIDATION", ValidationResultLevel.Warning)
    { }

    public override Validator GetValidator()
    {
      return new HysteresisValidator();
    }
  }
}
