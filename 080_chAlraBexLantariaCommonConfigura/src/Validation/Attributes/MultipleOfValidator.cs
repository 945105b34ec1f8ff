/*
 * Passes a null property value. Otherwise it casts the value to T and returns the result of the
 * supplied predicate, which m_modulus holds.
 */
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class MultipleOfValidator<T> : Validator
  {
    private readonly Func<T, bool> m_modulus;

    public MultipleOfValidator(Func<T, bool> modulus)
    {
      m_modulus = modulus;
    }

    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      var value = property.GetValue(configurationNode, null);

      if (value == null)
        return true;

      return m_modulus((T)value);
    }
  }
}
