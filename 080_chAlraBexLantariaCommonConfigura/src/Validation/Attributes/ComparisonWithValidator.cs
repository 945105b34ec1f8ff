/*
 * Compares one property of a configuration node with another property of the same node, found by
 * name on the node's runtime type, using a LogicalOperation.
 */
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class ComparisonWithValidator : Validator
  {
    private readonly string m_otherProperty;

    private readonly LogicalOperation m_operator;


    public ComparisonWithValidator(string otherProperty, LogicalOperation logicalOperator)
    {
      m_otherProperty = otherProperty;
      m_operator = logicalOperator;
    }


    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      var value = GetValue(configurationNode, property);

      // The search covers non-public members of the runtime type. If no property has that name,
      // otherProperty is null and the default GetValue throws NullReferenceException.
      PropertyInfo otherProperty = configurationNode.GetType().GetProperty(m_otherProperty,
                                                                           BindingFlags.Instance | BindingFlags.Public |
                                                                           BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
      var otherValue = GetValue(configurationNode, otherProperty);

      // A null on either side passes. Otherwise the left value's Equals or CompareTo decides:
      // start 5 and end 8 with Less gives CompareTo < 0, so the check passes.
      if (value == null || otherValue == null)
        return true;

      switch (m_operator)
      {
        case LogicalOperation.Equal:
          return value.Equals(otherValue);

        case LogicalOperation.NotEqual:
          return !value.Equals(otherValue);

        case LogicalOperation.Less:
          return ((IComparable)value).CompareTo(otherValue) < 0;

        case LogicalOperation.LessOrEqual:
          return ((IComparable)value).CompareTo(otherValue) <= 0;

        case LogicalOperation.More:
          return ((IComparable)value).CompareTo(otherValue) > 0;

        case LogicalOperation.MoreOrEqual:
          return ((IComparable)value).CompareTo(otherValue) >= 0;

        default:
          throw new NotSupportedException("The validator for logical operator value '" + m_operator.ToString() + "' is not supported.");
      }
    }

    /// <summary>
    /// Both values pass through this hook, so an override changes how both the annotated property
    /// and the named property are read.
    /// </summary>
    protected virtual object GetValue(IConfigurationNode configurationNode, PropertyInfo property)
    {
      return property.GetValue(configurationNode, null);
    }
  }
}
