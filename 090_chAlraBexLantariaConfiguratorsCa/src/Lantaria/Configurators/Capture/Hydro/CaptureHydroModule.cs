/*
 * Wires the hydro capture feature into a Prism application. RegisterTypes puts two
 * pre/post-connect actions, an air-gap machinery menu provider and one shared configuration hook
 * into the container. OnInitialized then resolves the view-model register service and attaches
 * view-model factories for hydro nodes. Prism runs RegisterTypes before OnInitialized, so these
 * registrations are in place before any view model is built.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.ConfigurationHooks;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineryMenu;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Capture.Hydro.PostConnectActions;
using ch.AlraBex.Lantaria.Configurators.Capture.Hydro.MachineryMenu;
using ch.AlraBex.Lantaria.Wpf;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Prism.Ioc;
using Prism.Modularity;
using NodeView = ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.NodeView;
using DetailView = ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView;

namespace Lantaria.Configurators.Capture.Hydro;

public class CaptureHydroModule : IModule
{
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        // Two implementations share one service interface, and Register makes both transient, so
        // each resolution creates a fresh action object.
        containerRegistry.Register<IPrePostConnectAction, AirGapProcessingPrePostConnectAction>();
        containerRegistry.Register<IPrePostConnectAction, MagneticFluxProcessingPrePostConnectAction>();

        containerRegistry.Register<IMachineryMenuProvider, AirGapMachineryMenuProvider>();

        // Unlike the transient registrations above, RegisterInstance hands out this single hook
        // object on every resolution.
        containerRegistry.RegisterInstance<IConfigurationHook>(new HydroPostProcessingConfigurationHook());
    }

    public void OnInitialized(IContainerProvider containerProvider)
    {
        RegisterViewModels(containerProvider);
    }

    /// <summary>
    /// Each registration pairs a view context, a type test on the node and a factory. The factory
    /// casts the node only after the test has matched, and it ignores its second argument. All five
    /// registrations pass the same value 1024.
    /// </summary>
    private static void RegisterViewModels(IContainerProvider containerProvider)
    {
        var viewModelRegisterService = containerProvider.Resolve<IViewModelRegisterService>();

        // In this module only HydroProcessingBlock gets a vertical-list view model; the other
        // hydro node types appear only in the details view.
        viewModelRegisterService.Register(ViewContextProvider.VerticalList,
            node => node is HydroProcessingBlock,
            (node, _) => new NodeView.HydroProcessingBlockViewModel((HydroProcessingBlock)node),
            1024);

        // The factory resolves the undo/redo service each time it runs, not once here, because the
        // lambda captures the container provider.
        viewModelRegisterService.Register(
            ViewContextProvider.DetailsView,
            node => node is HydroProcessingBlock,
            (node, _) => new DetailView.HydroProcessingBlockViewModel(
                (HydroProcessingBlock)node,
                containerProvider.Resolve<IUndoRedoService>()),
            1024);

        viewModelRegisterService.Register(
            ViewContextProvider.DetailsView,
            node => node is HydroLayer,
            (node, _) => new DetailView.HydroLayerViewModel((HydroLayer)node),
            1024);

        viewModelRegisterService.Register(
            ViewContextProvider.DetailsView,
            node => node is HydroProbe,
            (node, _) => new DetailView.HydroProbeViewModel((HydroProbe)node),
            1024);

        viewModelRegisterService.Register(
            ViewContextProvider.DetailsView,
            node => node is HydroFluxProbe,
            (node, _) => new DetailView.HydroFluxProbeViewModel((HydroFluxProbe)node),
            1024);
    }
}
