/*
 * Enumerates the severity levels a text input validation result can carry.
 */
namespace ch.AlraBex.Lantaria.Wpf.FrameworkExtensions.Behavior;

public enum PreviewTextInputValidateResult
{
    Message,
    Warning,
    Error,
}
