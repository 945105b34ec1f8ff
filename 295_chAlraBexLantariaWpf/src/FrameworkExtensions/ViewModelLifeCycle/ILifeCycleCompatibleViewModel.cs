namespace ch.AlraBex.Lantaria.Wpf.FrameworkExtensions.ViewModelLifeCycle;

/// <summary>
/// View model that can be activated and deactivated
/// </summary>
public interface ILifeCycleCompatibleViewModel
{
    /// <summary>
    /// Called when the view model becomes active. It is paired with Deactivate.
    /// </summary>
    void Activate();

    void Deactivate();
}
