/*
 * Performs this assembly's one-time setup. InitializeAssembly calls a fixed sequence of static
 * registration methods covering resources, serialization, node types, views, events, sensor checks
 * and machine components. It then registers default signal-converter parameters for each sensor
 * family and two providers of physical quantities for DC domain parameters. All effects land in
 * process-wide registries and static classes, not in the initializer object. The calls run
 * strictly in the order written, with CommonGlobalProvider first.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Common.Configuration.Persistance;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// Holds no state; all work reaches static registries from InitializeAssembly.
    /// </summary>
    internal class AssemblyInitializer : IAssemblyInitializer
    {
        /// <inheritdoc/>
        public void InitializeAssembly()
        {
            // CommonGlobalProvider.Register has an empty body. Calling it forces the class's
            // static constructor to run, which registers the package's resource manager before any
            // later registration in this method runs.
            CommonGlobalProvider.Register();

            // Each call below registers against a registry owned by its own class. They run in
            // exactly this order, so a registration that relies on an earlier one must stay below
            // it.
            SerializationRegister.RegisterDefinitions();
            ConfigurationNodeTypeProvider.Register();
            ConfigurationView.RegisterProvider();
            LantariaUserGeneratedEventDefinitionsProvider.Register();
            PersistanceSerializer.Register();
            EventDefinitionsProvider.Register();
            ProtoSerializationRegister.RegisterSubTypes();
            SensorOkCheckRegister.Register();
            MachineComponentProviders.Initialize();
            MachineComponentProcessingBlockCompatibilityProvider
                .RegisterMachineComponentProcessingBlockCompatibility();

            // The sensor-family defaults and DC domain providers are registered last, after every
            // global registration above.
            RegisterSensorComponentSignalConverterParametersFactories();
            RegisterDcDomainParametersPhysicalQuantitiesProviders();
        }

        /// <summary>
        /// Registers ten default parameter sets, one per sensor family id. Each factory gets, in
        /// order: a Sensitivity pairing an amount of a physical unit with an amount of an
        /// electrical unit, an electrical PhysicalValueRange, and an electrical value paired with a
        /// physical value. All entries but Lvdts use millivolts; that one uses microamperes. Most
        /// entries pair the low end of the range; the proximity probe and magnetic flux entries
        /// pair the high end. Read linearly, the magnetic flux range's low end, -10000 mV, maps to
        /// -1000 T.
        /// </summary>
        private static void RegisterSensorComponentSignalConverterParametersFactories()
        {
            // Accelerometers: 100 mV per FreeFall unit, range 4000 to 20000 mV, with 4000 mV
            // paired with -80. Read linearly, the 16000 mV span covers 160 FreeFall units, so the
            // range runs from -80 to +80, with zero at 12000 mV, the middle of the range.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.Accelerometers.Id,
                                                                                                                                        new Sensitivity(1,
                                                                                                                                                        SystemUnitsProvider.Units.FreeFall,
                                                                                                                                                        100,
                                                                                                                                                        SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValueRange(4000,
                                                                                                                                                               20000,
                                                                                                                                                               SystemUnitsProvider.Units
                                                                                                                                                                                  .Millivolt),
                                                                                                                                        new PhysicalValue(4000,
                                                                                                                                                          SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(-80,
                                                                                                                                                          SystemUnitsProvider.Units.FreeFall)));
            // Pressure sensors: 0.1 mV per millibar, range 2000 to 12000 mV, with 2000 mV paired
            // with -50000 mbar. The 10000 mV span equals 100000 mbar, so the range runs from
            // -50000 to +50000 mbar, with zero at 7000 mV.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.PressureSensors.Id,
                                                                                                                                        new Sensitivity(1,
                                                                                                                                                        SystemUnitsProvider.Units.Millibar,
                                                                                                                                                        0.1f,
                                                                                                                                                        SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValueRange(2000,
                                                                                                                                                               12000,
                                                                                                                                                               SystemUnitsProvider.Units
                                                                                                                                                                                  .Millivolt),
                                                                                                                                        new PhysicalValue(2000,
                                                                                                                                                          SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(-50000,
                                                                                                                                                          SystemUnitsProvider.Units.Millibar)));
            // Velocity sensors: 20 mV per mm/s over a symmetric -20000 to 20000 mV range, with the
            // bottom paired with -1000 mm/s. The 40000 mV span equals 2000 mm/s, so the top maps
            // to +1000 mm/s and 0 mV to zero.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.VelocitySensors.Id,
                                                                                                                                        new Sensitivity(1,
                                                                                                                                                        SystemUnitsProvider.Units.MillimeterPerSecond,
                                                                                                                                                        20,
                                                                                                                                                        SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValueRange(-20000,
                                                                                                                                                               20000,
                                                                                                                                                               SystemUnitsProvider.Units
                                                                                                                                                                                  .Millivolt),
                                                                                                                                        new PhysicalValue(-20000,
                                                                                                                                                          SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(-1000,
                                                                                                                                                          SystemUnitsProvider.Units
                                                                                                                                                                             .MillimeterPerSecond)));
            // Proximity probes have the only negative sensitivity: -8 mV per micrometer, so the
            // voltage falls as the physical value rises. The range -17600 to -1600 mV is tied at
            // its high end, with -1600 mV paired with 200 µm. Going down 16000 mV to -17600 mV
            // adds 16000 / 8 = 2000 µm, giving 2200 µm at the low end.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.ProximityProbes.Id,
                                                                                                                                        new Sensitivity(1,
                                                                                                                                                        SystemUnitsProvider.Units.Micrometer,
                                                                                                                                                        -8,
                                                                                                                                                        SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValueRange(-17600,
                                                                                                                                                               -1600,
                                                                                                                                                               SystemUnitsProvider.Units
                                                                                                                                                                                  .Millivolt),
                                                                                                                                        new PhysicalValue(-1600,
                                                                                                                                                          SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(200,
                                                                                                                                                          SystemUnitsProvider.Units.Micrometer)));
            // Tachometers: every value except the 10 mV top of the range is zero, and the physical
            // unit is NoUnit. This entry therefore sets no scale between signal and physical
            // value, only the 0 to 10 mV range.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.Tachometers.Id,
                                                                                                                                        new Sensitivity(0,
                                                                                                                                                        SystemUnitsProvider.Units.NoUnit,
                                                                                                                                                        0,
                                                                                                                                                        SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValueRange(0,
                                                                                                                                                               10,
                                                                                                                                                               SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(0,
                                                                                                                                                          SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(0,
                                                                                                                                                          SystemUnitsProvider.Units.NoUnit)));
            // Lvdts: 320 µA per millimeter on a 4000 to 20000 µA range, with 4000 µA paired with 0
            // mm. The 16000 µA span covers 16000 / 320 = 50 mm, so the range maps to 0 to 50 mm.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.Lvdts.Id,
                                                                                                                                        new Sensitivity(1,
                                                                                                                                                        SystemUnitsProvider.Units.Millimeter,
                                                                                                                                                        320,
                                                                                                                                                        SystemUnitsProvider.Units.Microampere),
                                                                                                                                        new PhysicalValueRange(4000,
                                                                                                                                                               20000,
                                                                                                                                                               SystemUnitsProvider.Units
                                                                                                                                                                                  .Microampere),
                                                                                                                                        new PhysicalValue(4000,
                                                                                                                                                          SystemUnitsProvider.Units
                                                                                                                                                                             .Microampere),
                                                                                                                                        new PhysicalValue(0,
                                                                                                                                                          SystemUnitsProvider.Units.Millimeter)));
            // Air gap sensors use the same 320-per-millimeter figure as Lvdts, but in millivolts,
            // over 0 to 10000 mV, with 0 mV paired with 1.875 mm. The span is 10000 / 320 = 31.25
            // mm, so the top of the range maps to 1.875 + 31.25 = 33.125 mm.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.AirGapSensors.Id,
                                                                                                                                        new Sensitivity(1,
                                                                                                                                                        SystemUnitsProvider.Units.Millimeter,
                                                                                                                                                        320,
                                                                                                                                                        SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValueRange(0,
                                                                                                                                                               10000,
                                                                                                                                                               SystemUnitsProvider.Units
                                                                                                                                                                                  .Millivolt),
                                                                                                                                        new PhysicalValue(0,
                                                                                                                                                          SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(1.875f,
                                                                                                                                                          SystemUnitsProvider.Units.Millimeter)));
            // Temperature sensors: 50 mV per degree Celsius over 0 to 10000 mV, with 0 mV paired
            // with -50 °C. The span is 10000 / 50 = 200 degrees, so the range covers -50 to 150
            // °C, with 0 °C at 2500 mV.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.TemperatureSensors.Id,
                                                                                                                                        new Sensitivity(1,
                                                                                                                                                        SystemUnitsProvider.Units.Celsius,
                                                                                                                                                        50,
                                                                                                                                                        SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValueRange(0,
                                                                                                                                                               10000,
                                                                                                                                                               SystemUnitsProvider.Units
                                                                                                                                                                                  .Millivolt),
                                                                                                                                        new PhysicalValue(0,
                                                                                                                                                          SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(-50,
                                                                                                                                                          SystemUnitsProvider.Units.Celsius)));
            // Magnetic flux sensors: 10 mV per tesla over ±10 V. Here the reference pair uses the
            // top of the range: 10000 mV is paired with 1000 T.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.MagneticFluxSensors.Id,
                                                                                                                                        new Sensitivity(1,
                                                                                                                                                        SystemUnitsProvider.Units.Tesla,
                                                                                                                                                        10,
                                                                                                                                                        SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValueRange(-10000,
                                                                                                                                                               10000,
                                                                                                                                                               SystemUnitsProvider.Units
                                                                                                                                                                                  .Millivolt),
                                                                                                                                        new PhysicalValue(10000,
                                                                                                                                                          SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(1000,
                                                                                                                                                          SystemUnitsProvider.Units.Tesla)));
            // OtherSensors repeats the accelerometer parameters exactly: 100 mV per FreeFall unit,
            // 4000 to 20000 mV, and 4000 mV paired with -80.
            SensorComponentSignalConverterParametersFactoryManager.RegisterFactory(new SensorComponentSignalConverterParametersFactory(SensorFamilies.OtherSensors.Id,
                                                                                                                                        new Sensitivity(1,
                                                                                                                                                        SystemUnitsProvider.Units.FreeFall,
                                                                                                                                                        100,
                                                                                                                                                        SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValueRange(4000,
                                                                                                                                                               20000,
                                                                                                                                                               SystemUnitsProvider.Units
                                                                                                                                                                                  .Millivolt),
                                                                                                                                        new PhysicalValue(4000,
                                                                                                                                                          SystemUnitsProvider.Units.Millivolt),
                                                                                                                                        new PhysicalValue(-80,
                                                                                                                                                          SystemUnitsProvider.Units.FreeFall)));
        }

        /// <summary>
        /// Adds two new provider instances to the process-wide
        /// DcDomainParametersPhysicalQuantitiesProvider.Instance, in the order shown.
        /// </summary>
        private static void RegisterDcDomainParametersPhysicalQuantitiesProviders()
        {
            DcDomainParametersPhysicalQuantitiesProvider.Instance
                .RegisterProvider(new DataEntityDcDomainOwnerDcDomainParametersPhysicalQuantitiesProvider());
            DcDomainParametersPhysicalQuantitiesProvider.Instance
                .RegisterProvider(new ProcessingBlockWithProximityProbesSensorFamilyDcDomainParametersPhysicalQuantitiesProvider());
            }
        }
    }
