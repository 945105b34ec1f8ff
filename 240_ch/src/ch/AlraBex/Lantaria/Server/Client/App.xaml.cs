using System;
using System.Windows;
using ch.AlraBex.Lantaria.Server.Client.Behavior;
using ch.AlraBex.Lantaria.Server.Client.UI;
using ch.AlraBex.Lantaria.Wpf.Application;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;

namespace ch.AlraBex.Lantaria.Server.Client;

/// <summary>
/// Interaction logic for App.xaml.
/// </summary>
public partial class App : PrismApplication
{
    /// <summary>
    /// Log category name for application-level start-up and shutdown messages.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Server.Client.App");

    /// <summary>
    ///     Overrides the ConfigureViewModelLocator method to configure the view model locator with the container.
    /// </summary>
    protected override void ConfigureViewModelLocator()
    {
        base.ConfigureViewModelLocator();

        LantariaWpfIoc.ConfigureViewModelLocator(() => Container);
    }

    /// <summary>
    ///     Configures the ModuleCatalog.
    /// </summary>
    /// <param name="moduleCatalog">ModuleCatalog to configure.</param>
    protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
    {
        base.ConfigureModuleCatalog(moduleCatalog);

        moduleCatalog.AddModule(typeof(ServerUIModule));
    }

    /// <summary>
    ///     The behaviors for the regions are added to personalize the look and feel of the
    ///     tab interface.
    /// </summary>
    /// <param name="regionBehaviors">The factory for the behaviors.</param>
    protected override void ConfigureDefaultRegionBehaviors(IRegionBehaviorFactory regionBehaviors)
    {
        base.ConfigureDefaultRegionBehaviors(regionBehaviors);

        _ = regionBehaviors.AddIfMissing(nameof(DxTabRegionBehavior), typeof(DxTabRegionBehavior));
    }

    /// <summary>
    ///     Creates the shell object.
    /// </summary>
    protected override Window CreateShell()
    {
        // Runs before the shell window is created, so the window is built on an initialised
        // application.
        LantariaApplication.Initialize();

        MainShell? mainShell = new();

        mainShell.DataContextChanged += OnDataContextChanged;
        // A data context set while the window is constructed raises no DataContextChanged, so the
        // handler is run once by hand. Old and new are the same object, so the unsubscribe and
        // subscribe leave exactly one subscription.
        OnDataContextChanged(
            this,
            new DependencyPropertyChangedEventArgs(
                FrameworkElement.DataContextProperty,
                mainShell.DataContext,
                mainShell.DataContext));

        return mainShell;
    }

    /// <summary>
    /// Moves the closing subscription from the old view model to the new one, so only the current
    /// view model can end the process.
    /// </summary>
    private static void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.OldValue is MainShellViewModel oldViewModel)
        {
            oldViewModel.ClosingCommandCompleted -= OnClosingCommandCompleted;
        }

        if (e.NewValue is MainShellViewModel viewModel)
        {
            viewModel.ClosingCommandCompleted += OnClosingCommandCompleted;
        }
    }

    private static void OnClosingCommandCompleted(object? sender, bool shouldClose)
    {
        // False means closing was declined or failed, and the application keeps running.
        if (!shouldClose)
        {
            return;
        }

        try
        {
            _logger.Information("Server is closing, forcefully call shutdown");
            // The event can be raised from the background closing task, so Shutdown is marshalled
            // to the UI thread.
            Current.Dispatcher.Invoke(Current.Shutdown);
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Server failed to shutdown, force exit");
        }
        finally
        {
            // Runs whether Shutdown succeeded or threw, so once closing is confirmed the process
            // always ends with exit code 0.
            Environment.Exit(0);
        }
    }
}
