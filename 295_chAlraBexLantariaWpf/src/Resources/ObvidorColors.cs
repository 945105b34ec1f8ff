namespace ch.AlraBex.Lantaria.Wpf.Resources;

public class ObvidorColors
{
    public static ObvidorColors Instance { get; } = new ObvidorColors();

    public string? ThemeName { get; private set; }

    private ObvidorColors()
    {
    }

    public void SwitchTheme(string themeName)
    {
        ThemeName = themeName;
    }
}
