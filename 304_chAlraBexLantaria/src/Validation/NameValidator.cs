/*
 * Holds a regular expression and the error text paired with it.
 */
namespace ch.AlraBex.Lantaria.Validation;

public partial class NameValidator
{
    public string RegularExpression { get; set; } = null!;

    public string ErrorText { get; set; } = null!;
}
