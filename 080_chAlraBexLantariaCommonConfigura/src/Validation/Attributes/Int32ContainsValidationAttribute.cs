/*
 * Attribute that requires an int collection property to contain the reference value, or with
 * notContains set to lack it, by creating a ContainsValidator<int>. It has no default message key.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class Int32ContainsValidationAttribute : ValidationAttribute
  {
    private readonly int m_reference;

    private readonly bool m_notContains;


    public Int32ContainsValidationAttribute(int reference, bool notContains, string resultMessageGuid, ValidationResultLevel level)
      : base(resultMessageGuid, level)
    {
      m_reference = reference;
      m_notContains = notContains;
    }

    public override Validator GetValidator()
    {
      return new ContainsValidator<int>(m_reference, m_notContains);
    }
  }
}
