namespace ch.AlraBex.Lantaria.Wpf.Services.Theme;

/// <summary>
/// Specifies the theme of the application UI
/// </summary>
public enum ThemeMode
{
    /// <summary>
    /// Unknown theme, not to be used
    /// </summary>
    Unknown,

    /// <summary>
    /// Light theme
    /// </summary>
    Light,

    /// <summary>
    /// Dark theme
    /// </summary>
    Dark,
}
