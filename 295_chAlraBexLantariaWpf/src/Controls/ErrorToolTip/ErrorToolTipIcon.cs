/*
 * Enumerates the icons an error tool tip can show, including none.
 */
namespace ch.AlraBex.Lantaria.Wpf.Controls.ErrorToolTip;

public enum ErrorToolTipIcon
{
    None,
    Message,
    Warning,
    Error,
}
