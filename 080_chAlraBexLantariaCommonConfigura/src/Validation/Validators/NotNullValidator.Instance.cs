namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public partial class NotNullValidator<TValidable, TProperty>
    {
        public static NotNullValidator<TValidable, TProperty> Instance { get; } = new NotNullValidator<TValidable, TProperty>();
    }
}
