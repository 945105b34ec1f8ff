/*
 * Attribute that limits how many nodes or collection elements are counted, comparing that count
 * with an integer reference through a LogicalOperation. The shorter constructors fill in a null
 * scope, a null type or a default message key and delegate to the full one. The full constructor
 * rejects a type that does not implement IConfigurationNode. GetValidator copies the settings into
 * a CountValidator, which does the counting.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class CountValidationAttribute : ValidationAttribute
  {
    private readonly LogicalOperation m_operator;

    private readonly int m_reference;

    /// <summary>
    /// Optional scope name. A null or empty scope counts on the annotated node alone.
    /// </summary>
    private readonly string m_scope;

    /// <summary>
    /// Optional node type. Null counts elements of any type.
    /// </summary>
    private readonly Type m_type;

    /// <summary>
    /// Settable after construction; GetValidator passes whichever collection is set at that moment.
    /// </summary>
    public IEnumerable<ActivationState> ActivationStates
    {
      get; set;
    }

    public CountValidationAttribute(string scope, LogicalOperation logicalOperator, int reference, Type type, string resultMessageGuid, ValidationResultLevel level)
      : base(resultMessageGuid, level)
    {
      m_operator = logicalOperator;
      m_reference = reference;
      m_scope = scope;
      m_type = type;
      // By default only nodes whose ActivationState is Active or Masked are counted.
      ActivationStates = new List<ActivationState>() { ActivationState.Active, ActivationState.Masked };
      if (m_type != null && !typeof(IConfigurationNode).IsAssignableFrom(m_type))
        throw new NotSupportedException(string.Format("The entity type {0} does not implement IConfigurationNode.", m_type));
    }

    /// <summary>
    /// Default keys differ by overload: IDS_COUNT_TYPE_SPECIFICATION with scope and type,
    /// IDS_COUNT_GLOBAL_INT with scope only, and IDS_COUNT_TYPE_GLOBAL_SPECIFICATION without a
    /// scope.
    /// </summary>
    public CountValidationAttribute(string scope, LogicalOperation logicalOperator, int reference, Type type, ValidationResultLevel level) : this(scope, logicalOperator, reference, type, "IDS_COUNT_TYPE_SPECIFICATION", level)
    {
    }

    public CountValidationAttribute(string scope, LogicalOperation logicalOperator, int reference, string resultMessageGuid, ValidationResultLevel level)
      : this(scope, logicalOperator,reference, null, resultMessageGuid, level)
    {
    }

    public CountValidationAttribute(string scope, LogicalOperation logicalOperator, int reference, ValidationResultLevel level) : this(scope, logicalOperator, reference, null, "IDS_COUNT_GLOBAL_INT", level)
    {
    }

    public CountValidationAttribute(LogicalOperation logicalOperator, int reference, Type type, string resultMessageGuid, ValidationResultLevel level)
      : this(null, logicalOperator, reference, type, resultMessageGuid, level)
    {
    }

    public CountValidationAttribute(LogicalOperation logicalOperator, int reference, Type type, ValidationResultLevel level) : this(null, logicalOperator, reference, type, "IDS_COUNT_TYPE_GLOBAL_SPECIFICATION", level)
    {
    }


    public CountValidationAttribute(LogicalOperation logicalOperator, int reference, string resultMessageGuid, ValidationResultLevel level)
      : this(null, logicalOperator, reference, null, resultMessageGuid, level)
    { }


    public CountValidationAttribute(LogicalOperation logicalOperator, int reference, ValidationResultLevel level)
      : this(null, logicalOperator, reference, null, "IDS_COUNT_TYPE_GLOBAL_SPECIFICATION", level)
    { }


    public override Validator GetValidator()
    {
      return new CountValidator(m_scope, m_operator, m_reference, m_type, ActivationStates);
    }

    #region Implementation of ValidationAttribute

    protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // The reference goes into the message as a boxed int. Only the operator and its Invert() are
      // localized.
      return new object[] { m_operator.ToLocalizedString(), m_reference, m_operator.Invert().ToLocalizedString() };
    }
    #endregion
  }
}
