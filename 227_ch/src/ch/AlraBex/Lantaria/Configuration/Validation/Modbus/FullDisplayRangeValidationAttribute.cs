namespace ch.AlraBex.Lantaria.Configuration.Validation.Modbus
{
    using Common.Configuration.Validation;
    using Common.Configuration.Validation.Attributes;

    /// <summary>
    ///     Specifies that a property on a type needs to be validated with the <see cref="FullDisplayRangeValidator" />
    /// </summary>
    public class FullDisplayRangeValidationAttribute : ValidationAttribute
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="FullDisplayRangeValidationAttribute" />.
        /// </summary>
        /// <param name="resultMessageGuid">
        ///     A globally unique identifier string, used to identify the result string that must be used
        ///     if the check fails
        /// </param>
        /// <remarks>
        ///     The message is of severity <see cref="ValidationResultLevel.Warning" />
        /// </remarks>
        public FullDisplayRangeValidationAttribute(string resultMessageGuid)
            : base(resultMessageGuid, ValidationResultLevel.Warning)
        {
        }

        /// <inheritdoc />
        public override Validator GetValidator() => new FullDisplayRangeValidator();
    }
}
