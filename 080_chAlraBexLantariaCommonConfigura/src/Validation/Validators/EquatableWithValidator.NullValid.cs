namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public partial class EquatableWithValidator<TValidable, TProperty>
    {
        private readonly bool m_nullValid;

        public EquatableWithValidator(
            System.Func<TValidable, TProperty> otherPropertyGetter,
            string otherPropertyName,
            bool nullValid,
            bool checkForEquality = true)
            : this(otherPropertyGetter, otherPropertyName, checkForEquality)
        {
            m_nullValid = nullValid;
        }
    }
}
