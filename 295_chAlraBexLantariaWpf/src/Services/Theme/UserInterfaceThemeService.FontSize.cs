using System.Windows;

namespace ch.AlraBex.Lantaria.Wpf.Services.Theme;

public partial class UserInterfaceThemeService
{
    public double FontSize => Application.Current?.MainWindow?.FontSize ?? SystemFonts.MessageFontSize;
}
