namespace ch.AlraBex.Lantaria.Wpf.Services.Theme;

/// <summary>
/// Specifies a service to get and set the theme of the user interface
/// </summary>
public partial interface IUserInterfaceThemeService
{
    /// <summary>
    /// Gets the current theme
    /// </summary>
    /// <returns>Return the current theme</returns>
    ThemeMode GetCurrentTheme();

    /// <summary>
    /// Changes the theme and fires a message to to notify about the theme change
    /// </summary>
    /// <param name="theme">The new theme</param>
    void ChangeTheme(ThemeMode theme);

    /// <summary>
    /// Initialize the theme. Need to be called upon application startup
    /// </summary>
    void Initialize();
}
