/*
 * Passes when the property's collection contains the reference value, or, when notContains is set,
 * when it does not.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class ContainsValidator<T> : Validator
  {
    private readonly T m_reference;

    private readonly bool m_notContains;

    public ContainsValidator(T reference) : this(reference, false)
    {
    }

    public ContainsValidator(T reference, bool notContains)
    {
      m_reference = reference;
      m_notContains = notContains;
    }

    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // The property value must be an IEnumerable<T>. A null collection makes Enumerable.Contains
      // throw ArgumentNullException.
      var val = ((IEnumerable<T>)property.GetValue(configurationNode, null)).Contains(m_reference);
      if (m_notContains)
      {
        val = !val;
      }
      return val;
    }
  }
}
