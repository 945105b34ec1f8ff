/*
 * Switches the DevExpress theme for the whole application and for each open window. It remembers
 * the current mode, so a request for the mode already set does nothing. Initialize selects the
 * dark theme.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using ch.AlraBex.Lantaria.Wpf.Resources;
namespace ch.AlraBex.Lantaria.Wpf.Services.Theme;
public partial class UserInterfaceThemeService : IUserInterfaceThemeService
{
    private ThemeMode _currentTheme;
    #region Fields
    private const string THEME_DARK_NAME = "VS2017Dark";
    private static readonly Dictionary<ThemeMode, string> _themeMapping = new()
    {
        { ThemeMode.Dark, THEME_DARK_NAME }
    };
    #endregion
    #region PublicMethod
    public ThemeMode GetCurrentTheme()
    {
        return _currentTheme;
    }
    public void ChangeTheme(ThemeMode theme)
    {
        if (_currentTheme != theme)
        {
            // Only Dark is mapped, so any other mode throws KeyNotFoundException here, before any
            // window or stored state changes.
            var themeName = _themeMapping[theme];
            ApplicationThemeHelper.ApplicationThemeName = themeName;
            foreach (var window in Application.Current.Windows)
            {
                ThemeManager.SetThemeName((Window)window, themeName);
            }
            ApplicationThemeHelper.UpdateApplicationThemeName();
            // The mode is recorded only after every window and the application theme name have
            // been updated.
            _currentTheme = theme;
            ObvidorColors.Instance.SwitchTheme(themeName);
        }
    }
    public void Initialize()
    {
        ChangeTheme(ThemeMode.Dark);
    }
    #endregion
}
