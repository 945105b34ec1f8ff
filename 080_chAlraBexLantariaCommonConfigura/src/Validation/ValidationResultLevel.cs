/*
 * Result severities ordered from saving error down to information.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public enum ValidationResultLevel
    {
        SavingError,

        ActivationError,

        Warning,

        Information
    }
}
