/*
 * Attribute that compares a property with another property of the same node, named by a string,
 * and uses the IDS_REFERENCE_WITHVALUE key by default. GetValidator passes the name and the
 * operator to ComparisonWithValidator, which does the check. This class only builds the message
 * arguments.
 */
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class ComparisonWithValidationAttribute : ValidationAttribute
  {
    private readonly LogicalOperation m_operator;

    private readonly string m_otherProperty;

    /// <summary>
    /// Exposed to subclasses so they can build validators or messages from the same settings.
    /// </summary>
    protected LogicalOperation Operator
    {
      get
      { return m_operator; }
    }

    protected string OtherProperty
    {
      get { return m_otherProperty; }
    }

    public ComparisonWithValidationAttribute(LogicalOperation comparisonOperator, string otherProperty, string resultMessageGuid, ValidationResultLevel level)
      : base(resultMessageGuid, level)
    {
      m_operator = comparisonOperator;
      m_otherProperty = otherProperty;
    }

    public ComparisonWithValidationAttribute(LogicalOperation comparisonOperator, string otherProperty, ValidationResultLevel level)
      : this(comparisonOperator, otherProperty, "IDS_REFERENCE_WITHVALUE", level)
    { }

    #region Overrides of ValidationAttribute

    protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // Looked up with the same binding flags that ComparisonWithValidator uses, so both resolve
      // the same public or non-public instance property. That property is then given to
      // GetPropertyDisplayName to produce the second argument.
      PropertyInfo otherPropertyInfo = configurationNode.GetType().GetProperty(m_otherProperty,
                                                                               BindingFlags.Instance | BindingFlags.Public |
                                                                               BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
      return new[] { m_operator.ToLocalizedString(), GetPropertyDisplayName(configurationNode, otherPropertyInfo), m_operator.Invert().ToLocalizedString() };
    }

    public override Validator GetValidator()
    {
      return new ComparisonWithValidator(m_otherProperty, m_operator);
    }

    #endregion
  }
}
