/*
 * Registers the shared configurator services in the container as a Prism module: a node-removal
 * hook, slot item builders, object exporters, a system tree node provider and the configuration
 * import services. Once the container is built, it wires views to them. Prism calls RegisterTypes
 * first and OnInitialized afterwards. The second step links each configuration node type to the
 * view model factory for a view context and loads this assembly's XAML resource dictionaries. It
 * then hands the "System" node importer to the importer provider. Most services use named
 * registrations, so callers resolve a given implementation by its string key.
 */
using Prism.Modularity;
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationImporter;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Configure;
using ch.AlraBex.Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Configurators.Common.Export;
using ch.AlraBex.Lantaria.Configurators.Common.HdaGateway.SystemTreeNodeProvider;
using ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Data;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.MachineStates;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.SlotBuilders;
using ch.AlraBex.Lantaria.Configurators.Common.Views.NodeView;
using ch.AlraBex.Lantaria.Configurators.Common.Views.PropertiesView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Prism.Ioc;

namespace Lantaria.Configurators.Common
{
    /// <summary>
    /// Prism loads this module, and it has no state of its own: all its work goes through the
    /// container and the resolved services.
    /// </summary>
    public class CommonModule : IModule
    {
        /// <summary>
        /// Runs before any resolution. Each call only records a mapping, and a type is built later
        /// when something resolves it.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // A singleton under this name means every resolution of this key shares one hook
            // instance.
            containerRegistry.RegisterSingleton<IConfigurationHook, ProjectSelectedNodeRemovalHook>("OpenNodesRegionHook");
            // Register without Singleton gives a new builder on each resolve. The string names are
            // the keys consumers resolve by, so changing them breaks those lookups.
            containerRegistry.Register<ISlotItemBuilder, TransientMachineStatesGroupBuilder>("TransientMachineStatesGroup");
            containerRegistry.Register<ISlotItemBuilder, MachineStateBuilder>("MachineStateGroup");
            // The exporters are keyed with nameof, so renaming an exporter class also changes its
            // registration key.
            containerRegistry.Register<IObjectExporter, SlotObjectExporter>(nameof(SlotObjectExporter));
            containerRegistry.Register<IObjectExporter, FixedLimitsAlarmLimitObjectExporter>(nameof(FixedLimitsAlarmLimitObjectExporter));
            containerRegistry.Register<IObjectExporter, GenericObjectExporter>(nameof(GenericObjectExporter));
            containerRegistry.Register<IObjectExporter, DomainParametersObjectExporter>(nameof(DomainParametersObjectExporter));
            containerRegistry.Register<IObjectExporter, AnalogOutputObjectExporter>(nameof(AnalogOutputObjectExporter));
            containerRegistry.Register<IObjectExporter, LantariaStateEntityObjectExporter>(nameof(LantariaStateEntityObjectExporter));
            containerRegistry.Register<ISystemTreeNodeProvider, HdaGatewaySystemTreeNodeProvider>(nameof(HdaGatewaySystemTreeNodeProvider));

            // Configuration import
            containerRegistry.RegisterSingleton<IConfigurationImporterManager, ConfigurationImporterManager>();
            // The provider is a singleton, so the importer added to it in OnInitialized stays in
            // the same instance every later consumer receives.
            containerRegistry.RegisterSingleton<IConfigurationNodeImporterProvider, ConfigurationNodeImporterProvider>();
            // The key "System" must match the name resolved in RegisterConfigurationNodeImporters.
            // If they differ, that resolve fails.
            containerRegistry.Register<IConfigurationNodeImporter, ConfigurationImporter>("System");
        }

        /// <summary>
        /// Each step resolves services from the finished container, so this code depends on
        /// RegisterTypes, and other modules' registrations, already being in place.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            RegisterViewModels(containerProvider);
            InitializeResources(containerProvider);
            RegisterConfigurationNodeImporters(containerProvider);
        }

        /// <summary>
        /// Registers two resource dictionaries from this assembly with the view service. The two
        /// dictionaries are registered in a fixed order.
        /// </summary>
        private static void InitializeResources(IContainerProvider container)
        {
            var viewService = container.Resolve<IViewService>();
            // The relative component path points at a XAML file compiled into the
            // Lantaria.Configurators.Common assembly. If the file is renamed or moved, the path
            // must change with it.
            viewService.RegisterResourceDictionary(new System.Windows.ResourceDictionary { Source = new Uri("Lantaria.Configurators.Common;component/Resources/DataTemplates.xaml", UriKind.RelativeOrAbsolute) });
            viewService.RegisterResourceDictionary(new System.Windows.ResourceDictionary { Source = new Uri("Lantaria.Configurators.Common;component/Resources/Common.xaml", UriKind.RelativeOrAbsolute) });
        }
        
        /// <summary>
        /// Each call pairs a view context with a predicate on the node and a factory that casts the
        /// node and builds its view model. The cast is valid because it is the type the predicate
        /// has just tested.
        /// </summary>
        private static void RegisterViewModels(IContainerProvider containerProvider)
        {
            // These three services are resolved once here and captured by the factories. Every
            // view model built later shares these instances.
            var viewModelRegisterer = containerProvider.Resolve<IViewModelRegisterService>();
            var dialogService = containerProvider.Resolve<IDialogService>();
            var undoRedoService = containerProvider.Resolve<IUndoRedoService>();

            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is DatabaseBackup,
                (node, _) => new DatabaseBackupViewModel((DatabaseBackup)node)
            );
            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is DataPurge,
                (node, _) => new DatabasePurgeViewModel((DataPurge)node)
            );
            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is OfflineDataStorage,
                (node, _) => new FileStorageViewModel((OfflineDataStorage)node)
            );
            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is GenericDataLoggingRule,
                (node, _) => new GenericDataLoggingRuleViewModel((GenericDataLoggingRule)node)
            );
            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is DataDiagnosticRuleGroup,
                (node, _) => new DiagnosticRuleGroupViewModel((DataDiagnosticRuleGroup)node, dialogService)
            );
            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is DataDiagnosticRule,
                (node, _) => new DiagnosticRuleViewModel((DataDiagnosticRule)node)
            );
            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is CustomMachineState,
                (node, _) => new CustomMachineStateViewModel((CustomMachineState)node)
            );

            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is TransientMachineStates,
                (node, _) => new TransientMachineStatesViewModel((TransientMachineStates)node)
            );

            viewModelRegisterer.Register(
                ViewContextProvider.PropertiesView,
                node => node is Facility,
                (node, _) => new FacilityPropertiesViewModel((Facility)node)
            );
            viewModelRegisterer.Register(
                ViewContextProvider.PropertiesView,
                node => node is MachineTrain,
                (node, _) => new MachineTrainPropertiesViewModel((MachineTrain)node)
            );
            viewModelRegisterer.Register(
                ViewContextProvider.PropertiesView,
                node => node is Machine,
                (node, _) => new MachinePropertiesViewModel((Machine)node)
            );
            viewModelRegisterer.Register(
                ViewContextProvider.PropertiesView,
                node => node is MachineComponent,
                (node, _) => new GenericMachineComponentPropertiesViewModel((MachineComponent)node)
            );

            // Matches any configuration node that has an IHardwareSystem ancestor in the Hardware
            // view. The factory casts its second argument directly, so a caller that passes
            // anything but SystemLayoutContainerViewModelCreatorParameters gets an
            // InvalidCastException.
            viewModelRegisterer.Register(
                ViewContextProvider.SystemView,
                node => node is IConfigurationNode configurationNode && configurationNode.FindClosestParentOfType<IHardwareSystem>(ConfigurationView.Hardware) != null,
                (node, parameters) => new SystemLayoutContainerViewModel((IConfigurationNode)node, (SystemLayoutContainerViewModelCreatorParameters)parameters)
            );

            // Unlike the services captured above, this factory resolves the configuration and
            // copy-paste services each time it builds a view model.
            viewModelRegisterer.Register(
                ViewContextProvider.VerticalList,
                node => node is CustomMachineState,
                (node, _) => new ConfigurationNodeViewModel<CustomMachineState>((CustomMachineState)node, containerProvider.Resolve<IConfigurationService>(), containerProvider.Resolve<IConfigurationCopyPasteService>())
            );

            viewModelRegisterer.Register(
                ViewContextProvider.VerticalList,
                node => node is TransientMachineStates,
                (node, _) => new ConfigurationNodeViewModel<TransientMachineStates>((TransientMachineStates)node, containerProvider.Resolve<IConfigurationService>(), containerProvider.Resolve<IConfigurationCopyPasteService>())
            );            
            
            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is MachineStateFormulaInputSettings,
                (node, _) => new MachineStateFormulaInputSettingsEditorViewModel((MachineStateFormulaInputSettings)node)
            );

            // The measurement formula input editors receive the shared undo/redo service, so their
            // edits go through it. The machine state editor above does not receive it.
            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is MeasurementQualityFormulaInputSettings,
                (node, _) => new MeasurementQualityFormulaInputSettingsEditorViewModel((MeasurementQualityFormulaInputSettings)node, undoRedoService)
            );

            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is MeasurementSeverityFormulaInputSettings,
                (node, _) => new MeasurementSeverityFormulaInputSettingsEditorViewModel((MeasurementSeverityFormulaInputSettings)node, undoRedoService)
            );
              
            viewModelRegisterer.Register(
                ViewContextProvider.DetailsView,
                node => node is MeasurementValueFormulaInputSettings,
                (node, _) => new MeasurementValueFormulaInputSettingsEditorViewModel((MeasurementValueFormulaInputSettings)node, undoRedoService));
        }

        /// <summary>
        /// Takes the transient importer registered as "System" and adds it to the singleton
        /// provider. Without this step, the provider has no system importer.
        /// </summary>
        private static void RegisterConfigurationNodeImporters(IContainerProvider containerProvider)
        {
            var systemNodeImporter = containerProvider.Resolve<IConfigurationNodeImporter>("System");
            containerProvider.Resolve<IConfigurationNodeImporterProvider>().RegisterConfigurationNodeImporter(systemNodeImporter);
        }
    }
}
