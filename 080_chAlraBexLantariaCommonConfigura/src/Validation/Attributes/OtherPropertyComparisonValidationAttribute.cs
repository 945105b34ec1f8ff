/*
 * Attribute that holds an operation and another property's name, read through
 * IOtherPropertyComparisonValidationDefinition. GetValidator passes this instance to
 * OtherPropertyComparisonValidator, which does the comparison.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class OtherPropertyComparisonValidationAttribute : ValidationAttribute,
      IOtherPropertyComparisonValidationDefinition
  {
    /// <summary>
    /// Set only by the constructor.
    /// </summary>
    public string OtherPropertyName
    {
      get;
      private set;
    }
    public LogicalOperation Operation
    {
      get;
      private set;
    }

    public OtherPropertyComparisonValidationAttribute(LogicalOperation operation, string otherPropertyName, string resultMessageGuid)
      : base(resultMessageGuid)
    {
      Operation = operation;
      OtherPropertyName = otherPropertyName;
    }

    #region Overrides of ValidationAttribute

    public override Validator GetValidator()
    {
      return new OtherPropertyComparisonValidator(this);
    }

    #endregion
  }
}
