using ch.AlraBex.Lantaria.Wpf.Services.Theme;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;

namespace ch.AlraBex.Lantaria.Server.Client.UI;

/// <summary>
/// Prism module of the server user interface.
/// </summary>
public partial class ServerUIModule : IModule
{
    private static int ENVIRONMENT_SORT_INDEX = 10;

    private readonly IRegionManager _regionManager;

    /// <summary>
    /// Initializes a new instance of the <see cref="ServerUIModule"/> class.
    /// </summary>
    /// <param name="regionManager">The region manager.</param>
    public ServerUIModule(IRegionManager regionManager)
    {
        // A region manager is required; null fails here at construction.
        _regionManager = regionManager ?? throw new ArgumentNullException(nameof(regionManager));
    }

    /// <summary>
    /// Registers the types of this module.
    /// </summary>
    /// <param name="containerRegistry">The container registry.</param>
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        // Singleton so every page resolving IUserInterfaceThemeService shares the same instance
        // and the same font size.
        containerRegistry.RegisterSingleton<IUserInterfaceThemeService, UserInterfaceThemeService>();
    }
}
