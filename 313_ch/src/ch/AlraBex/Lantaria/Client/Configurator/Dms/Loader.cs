/*
 * Connects the DMS package to the configurator by registering its node builders, editors, adapters
 * and handlers. `Package` reports `DmsGlobalProvider.PackageId`, the same id that `IsSupported`
 * compares entities against. The two `Register*NodeBuilders` methods map DMS configuration types
 * to graph and tree node classes. `Load` adds alarm editor factories, two alarm registrations, the
 * node printer provider, fieldbus mapping adapter factories and an unresolved reference handler to
 * static managers outside this class. `CreatePackageConfiguratorCore` and
 * `CreatePackageConfiguratorGui` build a new DMS core or GUI object on every call.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.UnresolvedReferenceHandler;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose;
using ch.AlraBex.Lantaria.Client.Configurator.Dms;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters.Goose;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.UnresolvedReferenceHandler;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.Dms.Gui.Printing;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
    public class Loader : AbstractLoader
    {
        public override PackageIdentifier Package { get { return DmsGlobalProvider.PackageId; } }

        /// <summary>
        /// No XML content definition is supplied for this package, so callers always receive null.
        /// </summary>
        public override XmlDocument GetContentDefinition()
        {
            return null;
        }
        /// <summary>
        /// Each builder maps one fixed-limits alarm type to its graph node class. The four types
        /// here are the same four that get alarm editor factories in Load.
        /// </summary>
        public override void RegisterGraphNodeBuilders()
        {
            ConfiguratorGraphFactory.RegisterBuilder((DmsXtranFixedLimitsAlarm a) => new DmsXtranFixedLimitsAlarmNode(a));

            ConfiguratorGraphFactory.RegisterBuilder((DmsXtranAmplitudeFixedLimitsAlarm a) => new DmsXtranAmplitudeFixedLimitsAlarmGraphNode(a));

            ConfiguratorGraphFactory.RegisterBuilder((DmsXtranPhaseFixedLimitsAlarm a) => new DmsXtranPhaseFixedLimitsAlarmNode(a));

            ConfiguratorGraphFactory.RegisterBuilder((DmsXtranFrequencyFixedLimitsAlarm a) => new DmsXtranFrequencyFixedLimitsAlarmNode(a));
        }


        public override void RegisterTreeNodeBuilders()
        {
            // Both tree builders are registered for ConfigurationView.Hardware only. Each lambda
            // receives the entity n and a second value f. It asks ConfiguratorGraphFactory.GetNode
            // for n's graph node, passing a lambda that constructs one from n. It then wraps that
            // graph node together with f in the tree node.
            ConfiguratorTreeFactory.RegisterHierarchicalBuilder<DmsMeasurementBlock>(
                ConfigurationView.Hardware,
                new ConfiguratorHierarchicalTreeBuilder<DmsMeasurementBlock>(
                    (n, f) => new Nodes.Common.DmsMeasurementBlockNode(ConfiguratorGraphFactory.GetNode(n, a => new DmsMeasurementBlockGraphNode(n)), f)
                    ));

            // Same pattern as above, for frequency-domain extraction entities.
            ConfiguratorTreeFactory.RegisterHierarchicalBuilder<DmsXtranFrequencyDomainExtraction>(
                ConfigurationView.Hardware,
                new ConfiguratorHierarchicalTreeBuilder<DmsXtranFrequencyDomainExtraction>(
                    (n, f) => new DmsXtranFrequencyDomainExtractionTreeNode(ConfiguratorGraphFactory.GetNode(n, a => new FrequencyDomainExtractionGraphNode(n)), f)
                    ));

        }

        public override void Load()
        {
            // One alarm editor factory for each fixed-limits alarm type: plain, amplitude, phase
            // and frequency.
            AlarmEditorFactoryManager.RegisterFactory(new DmsXtranFixedLimitsAlarmFactory());
            AlarmEditorFactoryManager.RegisterFactory(new DmsXtranAmplitudeFixedLimitsAlarmFactory());
            AlarmEditorFactoryManager.RegisterFactory(new DmsXtranPhaseFixedLimitsAlarmFactory());
            AlarmEditorFactoryManager.RegisterFactory(new DmsXtranFrequencyFixedLimitsAlarmFactory());

            // Both server alarm types are registered with IsSupported as the predicate. It yields
            // false for entities of this DMS package and true for entities of any other package.
            AlarmFactoryManager.RegisterProhibitedAlarm(
                ConfigurationNodeTypeProvider.FixedLimitsServerAlarm,
                IsSupported);
            AlarmFactoryManager.RegisterProhibitedAlarm(
                ConfigurationNodeTypeProvider.RingSectorAcceptanceRegionServerAlarm,
                IsSupported);

            // Printer providers for DMS configuration nodes are registered through a static call
            // on the provider class itself.
            DmsConfigurationNodePrinterProvider.Register();

            // Modbus and Profibus each receive six factories: boolean entity, float constant,
            // integer constant, scalar component, sign of life and float constant entity. Profinet
            // receives the same six plus a seventh for system input.
            ModbusMappingAdapterFactoryManager.AddFactory(
                new ModbusBooleanEntityMappingAdapterFactory());
            ModbusMappingAdapterFactoryManager.AddFactory(
                new ModbusFloatConstantMappingAdapterFactory());
            ModbusMappingAdapterFactoryManager.AddFactory(
                new ModbusIntegerConstantMappingAdapterFactory());
            ModbusMappingAdapterFactoryManager.AddFactory(
                new ModbusScalarComponentMappingAdapterFactory());
            ModbusMappingAdapterFactoryManager.AddFactory(
                new ModbusSignOfLifeMappingAdapterFactory());
            ModbusMappingAdapterFactoryManager.AddFactory(
                new ModbusFloatConstantEntityMappingAdapterFactory());
            ProfibusMappingAdapterFactoryManager.AddFactory(
                new ProfibusBooleanEntityMappingAdapterFactory());
            ProfibusMappingAdapterFactoryManager.AddFactory(
                new ProfibusFloatConstantMappingAdapterFactory());
            ProfibusMappingAdapterFactoryManager.AddFactory(
                new ProfibusIntegerConstantMappingAdapterFactory());
            ProfibusMappingAdapterFactoryManager.AddFactory(
                new ProfibusScalarComponentMappingAdapterFactory());
            ProfibusMappingAdapterFactoryManager.AddFactory(
                new ProfibusSignOfLifeMappingAdapterFactory());
            ProfibusMappingAdapterFactoryManager.AddFactory(
                new ProfibusFloatConstantEntityMappingAdapterFactory());
            ProfinetMappingAdapterFactoryManager.AddFactory(
                new ProfinetBooleanEntityMappingAdapterFactory());
            ProfinetMappingAdapterFactoryManager.AddFactory(
                new ProfinetFloatConstantMappingAdapterFactory());
            ProfinetMappingAdapterFactoryManager.AddFactory(
                new ProfinetIntegerConstantMappingAdapterFactory());
            ProfinetMappingAdapterFactoryManager.AddFactory(
                new ProfinetScalarComponentMappingAdapterFactory());
            ProfinetMappingAdapterFactoryManager.AddFactory(
                new ProfinetSignOfLifeMappingAdapterFactory());
            ProfinetMappingAdapterFactoryManager.AddFactory(
                new ProfinetFloatConstantEntityMappingAdapterFactory());
            ProfinetMappingAdapterFactoryManager.AddFactory(
                new ProfinetSystemInputMappingAdapterFactory());
            // Goose receives only the scalar component mapping factory.
            GooseMappingAdapterFactoryManager.AddFactory(
                new GooseScalarComponentMappingAdapterFactory());

            // The handler for unresolved DMS logical function input references is registered as
            // the final step of Load.
            RegisterUnresolvedReferenceHandler();
        }

        /// <summary>
        /// Returns a fresh instance each time; no instance is kept by the loader.
        /// </summary>
        public override IPackageConfiguratorCore CreatePackageConfiguratorCore()
        {
            return new DmsPackageConfiguratorCore();
        }

        public override IPackageConfiguratorGui CreatePackageConfiguratorGui()
        {
            return new DmsPackageConfiguratorGui();
        }

        /// <summary>
        /// Worked case: an entity whose Package equals DmsGlobalProvider.PackageId gives false, and
        /// any other package gives true. Equals is called on entity.Package, so both entity and its
        /// Package must be non-null.
        /// </summary>
        private static bool IsSupported(IDataEntity entity)
        {
            return !entity.Package.Equals(DmsGlobalProvider.PackageId);
        }


        /// <summary>
        /// Kept separate from Load, which calls it once at its end.
        /// </summary>
        private static void RegisterUnresolvedReferenceHandler()
        {
            UnresolvedReferenceHandlerManager.RegisterUnresolvedReferenceHandler(new DmsLogicalFunctionInputUnresolvedReferenceHandler());
        }
    }
}
