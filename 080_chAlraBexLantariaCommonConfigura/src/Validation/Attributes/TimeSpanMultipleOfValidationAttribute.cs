/*
 * Attribute that requires a TimeSpan property to be a whole multiple of a modulus given as a
 * TimeSpan string, checked by a MultipleOfValidator over ticks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class TimeSpanMultipleOfValidationAttribute : ValidationAttribute
  {
    private TimeSpan m_modulus;

    public TimeSpanMultipleOfValidationAttribute(string modulus, ValidationResultLevel level)
      : base("IDS_MULTIPLE_OF_VALIDATION", level)
    {
      m_modulus = TimeSpan.Parse(modulus);
    }

    public override Validator GetValidator()
    {
      // Modulus "00:00:05" is 50,000,000 ticks, so 15 seconds passes with remainder 0 and 12
      // seconds fails. A zero modulus makes % throw DivideByZeroException.
      return new MultipleOfValidator<TimeSpan>(ts => ts.Ticks % m_modulus.Ticks == 0);
    }

    #region Implementation of ValidationAttribute

    protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
    {
      return new object[] { m_modulus };
    }
    #endregion
  }
}
