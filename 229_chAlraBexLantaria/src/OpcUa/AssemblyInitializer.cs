/*
 * Hooks the OPC UA package into the host when InitializeAssembly is called. It first forces the
 * package's static providers to build their identifiers, node types and resource providers. It
 * then registers serialization definitions and protobuf subtypes, and declares which machine
 * components and point locations an OPC UA processing block can attach to. Last, it adds CSV
 * importer factories for states groups and processing blocks. Every step is a call on another
 * type, and this class keeps no state of its own, so each call to InitializeAssembly issues every
 * registration call again.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Configuration.OpcUa.Validation;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup;
using ch.AlraBex.Lantaria.OpcUa.Serialization;

namespace ch.AlraBex.Lantaria.OpcUa
{
    /// <summary>
    /// Has no fields and no constructor logic, so the only work it does is the sequence of calls
    /// made from InitializeAssembly.
    /// </summary>
    internal class AssemblyInitializer : IAssemblyInitializer
    {
        #region IAssemblyInitializerImplementation

        /// <summary>
        /// The steps run strictly in order. An exception thrown by any step ends the method there,
        /// and the steps after it are never made.
        /// </summary>
        public void InitializeAssembly()
        {
            // Called only for its side effect. Invoking a static method runs the type's static
            // constructor once, before the call. That constructor creates the package identifier
            // and device type and registers their resource managers, and the method body itself is
            // empty.
            OpcUaGlobalProvider.Register();
            // Runs the node type provider's static constructor at this point. Reading
            // OpcUaProcessingBlock in the compatibility step below would also trigger it on first
            // access, but calling it here fixes when the node types are built and when their
            // resource provider is registered.
            OpcUaConfigurationNodeTypeProvider.Register();
            OpcUaValidationResultMessageProvider.Register();
            SerializationRegister.RegisterDefinitions();
            ProtoSerializationRegister.RegisterSubTypes();
            // Runs after the node types exist, because the compatibility entries are keyed by
            // OpcUaConfigurationNodeTypeProvider.OpcUaProcessingBlock.
            RegisterMachineComponentProcessingBlockCompatibility();
            // Factory registration comes after all provider, serialization and compatibility steps
            // above.
            RegisterFactories();
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Builds a single array of PointLocationCompatibility entries, one per machine component
        /// kind, and registers it for the OPC UA processing block node type. Each entry pairs a
        /// component provider with either null or an explicit array of point locations. The
        /// reciprocating compressors list Cylinder1 up to Cylinder2, Cylinder4 or Cylinder6,
        /// matching their 2, 4 and 6 throws. GeneratorLarge lists Rotor and Stator, and
        /// GearboxMultiStage lists the drive and non-drive end bearings of its input and output
        /// shafts. The pumps, compact generator, electric motors, screw and centrifugal compressors
        /// and combustion engine list left end bearing, no specific location and right end bearing.
        /// </summary>
        private static void RegisterMachineComponentProcessingBlockCompatibility()
        {
            // All entries go to the manager's singleton in one call. Supporting another component
            // kind means adding an entry to this array. A component kind that is absent here gets
            // no entry for OPC UA processing blocks from this method.
            MachineComponentProcessingBlockCompatibilityManager.Instance
                .RegisterCompatibility(
                    OpcUaConfigurationNodeTypeProvider.OpcUaProcessingBlock,
                    new[]
                    {
                        new PointLocationCompatibility(MachineComponentProviders.GenericRectangle,
                            null),
                        new PointLocationCompatibility(MachineComponentProviders.GenericSquare,
                            null),
                        new PointLocationCompatibility(MachineComponentProviders.GenericCircle,
                            null),
                        new PointLocationCompatibility(MachineComponentProviders.GenericTrapezoid,
                            null),
                        new PointLocationCompatibility(
                            MachineComponentProviders.SteamTurbineSingleFlow, null),
                        new PointLocationCompatibility(
                            MachineComponentProviders.SteamTurbineDoubleFlow, null),
                        new PointLocationCompatibility(MachineComponentProviders.SteamTurbineHpIp,
                            null),
                        new PointLocationCompatibility(MachineComponentProviders.HydroTurbineFrancis,
                            null),
                        new PointLocationCompatibility(MachineComponentProviders.HydroTurbineKaplan,
                            null),
                        new PointLocationCompatibility(MachineComponentProviders.HydroTurbinePelton,
                            null),
                        new PointLocationCompatibility(MachineComponentProviders.PumpCentrifugal,
                            new[]
                            {
                                MachineComponentPointLocationProvider.LeftEndBearing,
                                MachineComponentPointLocationProvider.NoSpecificLocation,
                                MachineComponentPointLocationProvider.RightEndBearing
                            }),
                        new PointLocationCompatibility(MachineComponentProviders.PumpMultiStage,
                            new[]
                            {
                                MachineComponentPointLocationProvider.LeftEndBearing,
                                MachineComponentPointLocationProvider.NoSpecificLocation,
                                MachineComponentPointLocationProvider.RightEndBearing
                            }),
                        new PointLocationCompatibility(MachineComponentProviders.GeneratorCompact,
                            new[]
                            {
                                MachineComponentPointLocationProvider.LeftEndBearing,
                                MachineComponentPointLocationProvider.NoSpecificLocation,
                                MachineComponentPointLocationProvider.RightEndBearing
                            }),
                        new PointLocationCompatibility(MachineComponentProviders.GeneratorLarge,
                            new[]
                            {
                                MachineComponentPointLocationProvider.Rotor,
                                MachineComponentPointLocationProvider.Stator
                            }),
                        new PointLocationCompatibility(MachineComponentProviders.MachinesGasTurbine,
                            null),
                        new PointLocationCompatibility(MachineComponentProviders.ElectricMotorCompact,
                            new[]
                            {
                                MachineComponentPointLocationProvider.LeftEndBearing,
                                MachineComponentPointLocationProvider.NoSpecificLocation,
                                MachineComponentPointLocationProvider.RightEndBearing
                            }),
                        new PointLocationCompatibility(MachineComponentProviders.ElectricMotorLarge,
                            new[]
                            {
                                MachineComponentPointLocationProvider.LeftEndBearing,
                                MachineComponentPointLocationProvider.NoSpecificLocation,
                                MachineComponentPointLocationProvider.RightEndBearing
                            }),
                        new PointLocationCompatibility(MachineComponentProviders.CompressorScrew,
                            new[]
                            {
                                MachineComponentPointLocationProvider.LeftEndBearing,
                                MachineComponentPointLocationProvider.NoSpecificLocation,
                                MachineComponentPointLocationProvider.RightEndBearing
                            }),
                        new PointLocationCompatibility(MachineComponentProviders.CompressorCentrifugal,
                            new[]
                            {
                                MachineComponentPointLocationProvider.LeftEndBearing,
                                MachineComponentPointLocationProvider.NoSpecificLocation,
                                MachineComponentPointLocationProvider.RightEndBearing
                            }),
                        new PointLocationCompatibility(MachineComponentProviders
                                .CompressorReciprocating2Throws,
                            new[]
                            {
                                MachineComponentPointLocationProvider.Cylinder1,
                                MachineComponentPointLocationProvider.Cylinder2
                            }),
                        new PointLocationCompatibility(MachineComponentProviders
                                .CompressorReciprocating4Throws,
                            new[]
                            {
                                MachineComponentPointLocationProvider.Cylinder1,
                                MachineComponentPointLocationProvider.Cylinder2,
                                MachineComponentPointLocationProvider.Cylinder3,
                                MachineComponentPointLocationProvider.Cylinder4
                            }),
                        new PointLocationCompatibility(MachineComponentProviders
                                .CompressorReciprocating6Throws,
                            new[]
                            {
                                MachineComponentPointLocationProvider.Cylinder1,
                                MachineComponentPointLocationProvider.Cylinder2,
                                MachineComponentPointLocationProvider.Cylinder3,
                                MachineComponentPointLocationProvider.Cylinder4,
                                MachineComponentPointLocationProvider.Cylinder5,
                                MachineComponentPointLocationProvider.Cylinder6
                            }),
                        new PointLocationCompatibility(
                            MachineComponentProviders.MachinesCombustionEngine,
                            new[]
                            {
                                MachineComponentPointLocationProvider.LeftEndBearing,
                                MachineComponentPointLocationProvider.NoSpecificLocation,
                                MachineComponentPointLocationProvider.RightEndBearing
                            }),
                        new PointLocationCompatibility(
                            MachineComponentProviders.BearingsRadialJournalBearing, null),
                        new PointLocationCompatibility(
                            MachineComponentProviders.BearingsRadialRollingBearing, null),
                        new PointLocationCompatibility(
                            MachineComponentProviders.BearingsAxialJournalBearing, null),
                        new PointLocationCompatibility(
                            MachineComponentProviders.BearingsAxialRollingBearing, null),
                        new PointLocationCompatibility(MachineComponentProviders.GearboxSingleStage,
                            null),
                        new PointLocationCompatibility(MachineComponentProviders.GearboxMultiStage,
                            new[]
                            {
                                MachineComponentPointLocationProvider.InputShaftDriveEndBearing,
                                MachineComponentPointLocationProvider.InputShaftNonDriveEndBearing,
                                MachineComponentPointLocationProvider.OutputShaftDriveEndBearing,
                                MachineComponentPointLocationProvider.OutputShaftNonDriveEndBearing
                            })
                    });
        }

        /// <summary>
        /// Hands the static factory manager one CSV importer factory for OPC UA states groups and
        /// one for OPC UA processing blocks. New factory instances are created on every call, so
        /// calling this twice passes two further instances of each.
        /// </summary>
        private void RegisterFactories()
        {
            // States group factory is passed before the processing block factory.
            ConfigurationCsvImporterFactoryManager.RegisterFactory(
                new OpcUaStatesGroupCsvImporterFactory());
            ConfigurationCsvImporterFactoryManager.RegisterFactory(
                new OpcUaProcessingBlockCsvImporterFactory());
        }

        #endregion
    }
}
