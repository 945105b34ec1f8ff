using System.Windows;
using System.Windows.Media;

namespace ch.AlraBex.Lantaria.Wpf.Resources;

public class ObvidorColors
{
    public static ObvidorColors Instance { get; } = new ObvidorColors();

    public string? ThemeName { get; private set; }

    public SolidColorBrush ACCENT_COLOR => GetBrush("ACCENT_COLOR", Color.FromRgb(0x00, 0x7A, 0xCC));

    public SolidColorBrush BUTTON_BACKGROUND_INACTIVE => GetBrush("BUTTON_BACKGROUND_INACTIVE", Color.FromRgb(0x80, 0x80, 0x80));

    public SolidColorBrush CONTROL_BACKGROUND => GetBrush("CONTROL_BACKGROUND", Color.FromRgb(0xFF, 0xFF, 0xFF));

    public SolidColorBrush GREY_OVER_DARK => GetBrush("GREY_OVER_DARK", Color.FromRgb(0x80, 0x80, 0x80));

    public SolidColorBrush PRIMARY_FOREGROUND_COLOR => GetBrush("PRIMARY_FOREGROUND_COLOR", Color.FromRgb(0x00, 0x00, 0x00));

    public SolidColorBrush WHITE_FOREGROUND => GetBrush("WHITE_FOREGROUND", Color.FromRgb(0xFF, 0xFF, 0xFF));

    private ObvidorColors()
    {
    }

    public void SwitchTheme(string themeName)
    {
        ThemeName = themeName;
    }

    private static SolidColorBrush GetBrush(string key, Color defaultColor)
    {
        return Application.Current?.TryFindResource(key) as SolidColorBrush ?? new SolidColorBrush(defaultColor);
    }
}
