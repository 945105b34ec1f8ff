using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Alarms
{
    internal static class ValidationResultExtensions
    {
        extension(ValidationResult validationResult)
        {
            public bool IsOnActiveNode => validationResult.ValidationSource?.Node?.IsActive ?? false;
        }
    }
}
