namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public partial class NotNullValidationAttribute
    {
        public NotNullValidationAttribute() : this(ValidationResultLevel.Warning)
        {
        }

        public NotNullValidationAttribute(string resultMessageGuid) : this(resultMessageGuid, ValidationResultLevel.Warning)
        {
        }
    }
}
