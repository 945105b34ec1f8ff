namespace ch.AlraBex.Lantaria.Validation;

public partial class NameValidator
{
    public NameValidator()
    {
    }

    public NameValidator(string emptyNameText, string reservedNamesText, string duplicateNamesText, string invalidDataText = null)
    {
        RegularExpression = @"\S";
        ErrorText = emptyNameText;
    }
}
