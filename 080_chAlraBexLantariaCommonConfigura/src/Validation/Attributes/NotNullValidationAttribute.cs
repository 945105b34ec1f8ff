/*
 * Attribute that marks a configuration value as needing to be non-null, producing a
 * NotNullValidator to run the check.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    /// <summary>
    /// Check that the value is not null
    /// </summary>
    public partial class NotNullValidationAttribute : ValidationAttribute
    {
        public NotNullValidationAttribute(string resultMessageGuid, ValidationResultLevel level) : base(resultMessageGuid, level)
        {
        }

        /// <summary>
        /// Uses a fixed ResourceStrings entry as the result message.
        /// </summary>
        public NotNullValidationAttribute(ValidationResultLevel level) : this(global::ResourceStrings.Get(41679), level)
        {
        }

        public override Validator GetValidator()
        {
            // Each call returns a fresh validator instance.
            return new NotNullValidator();
        }
    }
}
