/*
 * Exposes the final formatted text of a validation message.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public interface IValidationResultMessage
    {
        string FormattedMessage { get; }
    }
}
