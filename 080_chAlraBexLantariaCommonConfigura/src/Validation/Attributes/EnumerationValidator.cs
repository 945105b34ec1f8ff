/*
 * Passes when the property value equals one of the allowed values, tested in order with Equals. An
 * empty list rejects every non-null value.
 */
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class EnumerationValidator<T> : Validator
  {
    private readonly T[] m_values;

    public EnumerationValidator(T[] values)
    {
      m_values = values;
    }

    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      var value = (T)property.GetValue(configurationNode, null);

      // For a value type such as int, this check never holds.
      if (value == null)
        return true;

      for (int i = 0; i < m_values.Length; i++)
      {
        if (value.Equals(m_values[i]))
          return true;
      }

      return false;
    }
  }
}
