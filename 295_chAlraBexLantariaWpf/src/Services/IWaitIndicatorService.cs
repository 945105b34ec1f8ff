namespace ch.AlraBex.Lantaria.Wpf.Services;

/// <summary>
/// Service to show the wait indicator.
/// </summary>
public interface IWaitIndicatorService
{
    /// <summary>
    /// Checks if the wait indicator is shown.
    /// </summary>
    bool IsBusy { get; }

    /// <summary>
    /// The text shown in the wait indicator while it is visible.
    /// </summary>
    string WaitMessage { get; set; }

    /// <summary>
    /// Shows the wait indicator with a specific message.
    /// </summary>
    void ShowWaitIndicator(string message);

    /// <summary>
    /// Hides the wait indicator
    /// </summary>
    void HideWaitIndicator();
}
