/*
 * Checks a node's property value against a fixed reference using one of six LogicalOperation
 * values. The value comes from an optional extractor delegate or, when there is none, straight
 * from the property.
 */
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class ComparisonValidator : Validator
  {
    private readonly object m_reference;

    private readonly LogicalOperation m_operator;

    private readonly Func<IConfigurationNode, PropertyInfo, object> m_extractor;


    public ComparisonValidator(object reference, LogicalOperation logicalOperator, Func<IConfigurationNode, PropertyInfo, object> extractor)
    {
      m_reference = reference;
      m_operator = logicalOperator;
      m_extractor = extractor;
    }

    public ComparisonValidator(object reference, LogicalOperation logicalOperator) : this(reference, logicalOperator, null)
    {
    }

    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // A null value passes every operator, including Equal.
      object value = m_extractor != null ? m_extractor.Invoke(configurationNode, property) : property.GetValue(configurationNode, null);

      if (value == null)
        return true;

      switch (m_operator)
      {
        case LogicalOperation.Equal:
          return value.Equals(m_reference);

        case LogicalOperation.NotEqual:
          return !value.Equals(m_reference);

        // Ordered operators cast the value to IComparable, so a value that does not implement it
        // throws InvalidCastException. For example, value 3 against reference 5 gives CompareTo <
        // 0, so Less and LessOrEqual pass.
        case LogicalOperation.Less:
          return ((IComparable)value).CompareTo(m_reference) < 0;

        case LogicalOperation.LessOrEqual:
          return ((IComparable)value).CompareTo(m_reference) <= 0;

        case LogicalOperation.More:
          return ((IComparable)value).CompareTo(m_reference) > 0;

        case LogicalOperation.MoreOrEqual:
          return ((IComparable)value).CompareTo(m_reference) >= 0;

        default:
          throw new NotSupportedException("The validator for logical operator value '" + m_operator.ToString() + "' is not supported.");
      }
    }
  }
}
