namespace ch.AlraBex.Lantaria.Wpf.Services.Theme;

public partial interface IUserInterfaceThemeService
{
    double FontSize { get; }
}
