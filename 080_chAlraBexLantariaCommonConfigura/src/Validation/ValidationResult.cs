namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public class ValidationResult
    {
        public ValidationResultLevel Level { get; }

        public IValidationResultMessage Message { get; }

        public ValidationResultSource ValidationSource { get; }

        public ValidationResultSource ValueSource { get; }

        public ValidationResult(ValidationResultLevel level, IValidationResultMessage message, ValidationResultSource validationSource, ValidationResultSource valueSource)
        {
            Level = level;
            Message = message;
            ValidationSource = validationSource;
            ValueSource = valueSource;
        }

        public override string ToString()
        {
            return Message != null ? Message.FormattedMessage : string.Empty;
        }

        public override bool Equals(object obj)
        {
            ValidationResult other = obj as ValidationResult;
            return other != null
                && Level == other.Level
                && Equals(ValidationSource, other.ValidationSource)
                && Equals(ValueSource, other.ValueSource)
                && ToString() == other.ToString();
        }

        public override int GetHashCode()
        {
            return Level.GetHashCode() ^ (ValidationSource != null ? ValidationSource.GetHashCode() : 0) ^ ToString().GetHashCode();
        }
    }
}
