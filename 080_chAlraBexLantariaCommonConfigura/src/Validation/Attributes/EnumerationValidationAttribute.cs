/*
 * Attributes that restrict a property to a fixed list of allowed values, one for PhysicalValue and
 * one for int. Each stores the allowed values and hands them to an EnumerationValidator of the
 * matching element type. The attribute only provides the default IDS_ENUMERATION key and a single
 * message argument listing the values joined by commas.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  [System.CLSCompliant(false)]
  public class PhysicalValueEnumerationValidationAttribute : ValidationAttribute
  {
    private readonly PhysicalValue[] m_values;

    public PhysicalValueEnumerationValidationAttribute(string resultMessageGuid, ValidationResultLevel level, params string[] values)
      : base(resultMessageGuid, level)
    {
      // Each string is parsed once at construction, and the validator then uses
      // PhysicalValue.Equals against these parsed objects.
      m_values = values.Select(PhysicalValue.Parse).ToArray();
    }

    public PhysicalValueEnumerationValidationAttribute(ValidationResultLevel level, params string[] values)
      : this("IDS_ENUMERATION", level, values)
    { }

    public override Validator GetValidator()
    {
      return new EnumerationValidator<PhysicalValue>(m_values);
    }

    #region Overrides of ValidationAttribute

    protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
    {
      return new[] { string.Join(",", m_values.Select(pv => pv.ToString()).ToArray()) };
    }

    #endregion
  }

  [System.CLSCompliant(false)]
  public class Int32EnumerationValidationAttribute : ValidationAttribute
  {
    private readonly int[] m_values;

    public Int32EnumerationValidationAttribute(string resultMessageGuid, ValidationResultLevel level, params int[] values)
      : base(resultMessageGuid, level)
    {
      m_values = values;
    }

    public Int32EnumerationValidationAttribute(ValidationResultLevel level, params int[] values) : this("IDS_ENUMERATION", level, values)
    { }


    public override Validator GetValidator()
    {
      return new EnumerationValidator<int>(m_values);
    }

    #region Overrides of ValidationAttribute

    protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // Invariant culture formats each int the same on every machine, giving for example "1,2,5".
      return new[] { string.Join(",", m_values.Select(i => i.ToString(System.Globalization.CultureInfo.InvariantCulture)).ToArray()) };
    }

    #endregion
  }
}
