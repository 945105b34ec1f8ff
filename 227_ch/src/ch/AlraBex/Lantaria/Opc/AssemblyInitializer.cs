/*
 * Sets up the OPC package when the host calls InitializeAssembly. It runs six registrations in a
 * fixed order. First it makes sure OpcGlobalProvider's resource providers exist. Then it registers
 * configuration node types and validation messages, followed by persistence definitions and
 * protobuf-net subtypes. Last, it declares which machine component types, and which point
 * locations on them, an OPC processing block can be attached to. The steps share no state of their
 * own; each one writes into a registry or singleton owned by another library.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Opc.Validation;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.Opc;

/// <summary>
/// Entry point through IAssemblyInitializer. It holds no fields, so every call re-runs the same
/// registrations against the global singletons.
/// </summary>
internal class AssemblyInitializer : IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        // Register has an empty body, so the only effect of this call is that OpcGlobalProvider's
        // static constructor is guaranteed to have run here. That constructor registers the
        // resource manager. Moving this call later would delay that registration until some other
        // first access to the class.
        OpcGlobalProvider.Register();
        // Makes sure the OPC node types exist before the compatibility table below refers to
        // OpcProcessingBlock.
        OpcConfigurationNodeTypeProvider.Register();
        // Registers the text source for OPC validation result messages.
        OpcValidationResultMessageProvider.Register();
        SerializationRegister.RegisterDefinitions();
        // Adds the OPC subtypes to protobuf-net's default model with tag numbers from 20000
        // upwards. Those tags become part of the stored format.
        ProtoSerializationRegister.RegisterSubTypes();
        // Kept last, so that the node types and definitions above are in place when the
        // compatibility table is built.
        RegisterMachineComponentProcessingBlockCompatibility();
    }

    /// <summary>
    /// Builds one array of PointLocationCompatibility entries, one per machine component type, and
    /// registers it in a single call under the OPC processing block type. Some entries pass only
    /// the component type. Others also pass an explicit list of point locations, and what the
    /// one-argument form allows is decided inside PointLocationCompatibility.
    /// </summary>
    private static void RegisterMachineComponentProcessingBlockCompatibility()
    {
        // The location lists follow the component's shape. Pumps, compact generators, motors,
        // screw and centrifugal compressors and the combustion engine get left end bearing, no
        // specific location and right end bearing. The large generator gets rotor and stator.
        // Reciprocating compressors get one cylinder per throw: 2, 4 or 6. The multi-stage gearbox
        // gets the drive-end and non-drive-end bearings of its input and output shafts. To support
        // a new component type, add an entry to this array.
        MachineComponentProcessingBlockCompatibilityManager.Instance.RegisterCompatibility(
            OpcConfigurationNodeTypeProvider.OpcProcessingBlock,
            new[]
            {
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.GenericRectangle),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.GenericSquare),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.GenericCircle),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.GenericTrapezoid),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.SteamTurbineSingleFlow),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.SteamTurbineDoubleFlow),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.SteamTurbineHpIp),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.HydroTurbineFrancis),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.HydroTurbineKaplan),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.HydroTurbinePelton),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.PumpCentrifugal,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.LeftEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.NoSpecificLocation,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.RightEndBearing,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.PumpMultiStage,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.LeftEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.NoSpecificLocation,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.RightEndBearing,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.GeneratorCompact,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.LeftEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.NoSpecificLocation,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.RightEndBearing,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.GeneratorLarge,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Rotor,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Stator,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.MachinesGasTurbine),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.ElectricMotorCompact,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.LeftEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.NoSpecificLocation,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.RightEndBearing,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.ElectricMotorLarge,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.LeftEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.NoSpecificLocation,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.RightEndBearing,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.CompressorScrew,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.LeftEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.NoSpecificLocation,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.RightEndBearing,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.CompressorCentrifugal,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.LeftEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.NoSpecificLocation,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.RightEndBearing,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.CompressorReciprocating2Throws,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder1,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder2,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.CompressorReciprocating4Throws,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder1,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder2,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder3,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder4,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.CompressorReciprocating6Throws,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder1,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder2,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder3,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder4,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder5,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.Cylinder6,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.MachinesCombustionEngine,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.LeftEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.NoSpecificLocation,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.RightEndBearing,
                    }),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.BearingsRadialJournalBearing),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.BearingsRadialRollingBearing),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.BearingsAxialJournalBearing),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.BearingsAxialRollingBearing),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.GearboxSingleStage),
                new PointLocationCompatibility(Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders.GearboxMultiStage,
                    new[]
                    {
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.InputShaftDriveEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.InputShaftNonDriveEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.OutputShaftDriveEndBearing,
                        Lantaria.Common.Configuration.MachineComponents.MachineComponentPointLocationProvider.OutputShaftNonDriveEndBearing,
                    }),
            });
    }
}
