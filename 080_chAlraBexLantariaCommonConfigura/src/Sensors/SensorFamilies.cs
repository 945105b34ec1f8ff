/*
 * Defines the fixed set of ten sensor families, each built once in the static constructor. Each
 * family gets a Guid id, a text from SensorChains, an icon URI, a combination of allowed
 * SignalCoupling flags and a physical quantity. Two of the families also get a list of quantities.
 * AllSensorFamily gathers the ten instances in a fixed order for code that needs to enumerate
 * them.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

using ch.AlraBex.Lantaria.Common.Sensors;
// ReSharper disable InconsistentNaming


namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
    public static class SensorFamilies
    {
        /// <summary>
        /// These get-only properties are assigned only in the static constructor, which runs before
        /// the first access, so each one returns the same instance every time.
        /// </summary>
        public static SensorFamily Accelerometers { get; }
        public static SensorFamily PressureSensors { get; }
        public static SensorFamily VelocitySensors { get; }
        public static SensorFamily ProximityProbes { get; }
        public static SensorFamily Tachometers { get; }
        public static SensorFamily Lvdts { get; }
        public static SensorFamily AirGapSensors { get; }
        public static SensorFamily TemperatureSensors { get; }
        public static SensorFamily MagneticFluxSensors { get; }
        public static SensorFamily OtherSensors { get; }
        /// <summary>
        /// Holds each of the ten families exactly once, in the order of the array initializer
        /// below, exposed as IEnumerable so callers cannot index or replace entries through it.
        /// </summary>
        public static IEnumerable<SensorFamily> AllSensorFamily { get; }

        /// <summary>
        /// This runs once per process. If any step throws, for example a malformed Guid string,
        /// every later access to SensorFamilies fails with TypeInitializationException.
        /// </summary>
        static SensorFamilies()
        {
            // Guid parsing ignores letter case, so the mix of upper- and lower-case id strings
            // here is harmless. Coupling flags are combined with bitwise OR; Accelerometers allow
            // both Ac and Dc.
            Accelerometers = new SensorFamily(
                new Guid("4620A1A1-F578-4373-8ADC-CCF938435D84"),
                SensorChains.SensorFamiliesAccelerometers,
                new Uri("belremex://shared/images/accelerometerfamilyicon"),
                SignalCoupling.Ac | SignalCoupling.Dc,
                SystemUnitsProvider.PhysicalQuantities.Acceleration);

            PressureSensors = new SensorFamily(
                new Guid("f8d92fc3-1b41-48d0-b4ab-6040482bd11b"),
                SensorChains.SensorFamiliesPressureSensors,
                new Uri("belremex://shared/images/pressuresensorfamilyicon"),
                SignalCoupling.Ac | SignalCoupling.Dc,
                SystemUnitsProvider.PhysicalQuantities.Pressure);

            VelocitySensors = new SensorFamily(
                new Guid("2EA43BDD-9921-468B-BE7D-7BD196DEB742"),
                SensorChains.SensorFamiliesVelocitySensors,
                new Uri("belremex://shared/images/velocitysensorfamilyicon"),
                SignalCoupling.Ac | SignalCoupling.Dc,
                SystemUnitsProvider.PhysicalQuantities.Velocity);

            // Proximity probes allow AcWithDcExtraction instead of plain Ac, combined with Dc.
            ProximityProbes = new SensorFamily(
                new Guid("3C5AD311-7550-4E76-A29B-8B3CEE179CD5"),
                SensorChains.SensorFamiliesProximityProbes,
                new Uri("belremex://shared/images/proximityprobefamilyicon"),
                SignalCoupling.AcWithDcExtraction | SignalCoupling.Dc,
                SystemUnitsProvider.PhysicalQuantities.Displacement);

            // Tachometers allow only the Tacho coupling flag.
            Tachometers = new SensorFamily(
                new Guid("1EB565D6-9AEB-4691-817D-4FAC575FE37F"),
                SensorChains.SensorFamiliesTachometers,
                new Uri("belremex://shared/images/tachometerfamilyicon"),
                SignalCoupling.Tacho,
                SystemUnitsProvider.PhysicalQuantities.Acceleration);

            // Lvdts, and TemperatureSensors below, allow Dc coupling only.
            Lvdts = new SensorFamily(
                new Guid("1A3018EC-04EF-46CF-9474-C38BD2FCCE14"),
                SensorChains.SensorFamiliesLvdts,
                new Uri("belremex://shared/images/lvdtfamilyicon"),
                SignalCoupling.Dc,
                SystemUnitsProvider.PhysicalQuantities.Expansion);

            AirGapSensors = new SensorFamily(
                new Guid("45B294CA-A39E-4BB6-B1B9-2E893E242A15"),
                SensorChains.SensorFamiliesAirGapSensors,
                new Uri("belremex://shared/images/airgapfamilyicon"),
                SignalCoupling.AcDc | SignalCoupling.Dc,
                SystemUnitsProvider.PhysicalQuantities.Airgap);

            TemperatureSensors = new SensorFamily(
                new Guid("4577DA92-61E0-42CD-B27C-D9065810BE52"),
                SensorChains.SensorFamiliesTemperatureSensors,
                new Uri("belremex://shared/images/temperaturefamilyicon"),
                SignalCoupling.Dc,
                SystemUnitsProvider.PhysicalQuantities.Temperature);

            // Shares the generic transducer icon. The extra array offers two quantities,
            // MagneticFlux and MagneticFluxVariation, and the fifth argument is the first of those
            // two.
            MagneticFluxSensors = new SensorFamily(
                new Guid("4561DB2F-497C-4561-8CF8-EC8932CB3651"),
                SensorChains.SensorFamiliesMagneticFluxSensors,
                new Uri("belremex://shared/images/generictransducerfamilyicon"),
                SignalCoupling.AcDc | SignalCoupling.Dc,
                SystemUnitsProvider.PhysicalQuantities.MagneticFlux,
                new[] { SystemUnitsProvider.PhysicalQuantities.MagneticFlux, SystemUnitsProvider.PhysicalQuantities.MagneticFluxVariation });

            // The catch-all family allows Ac, AcDc and Dc together, passes Acceleration as its
            // single quantity and uses PhysicalQuantity.PreferredPhysicalQuantities as its
            // quantity list.
            OtherSensors = new SensorFamily(
                new Guid("47EBB378-993D-46C7-A38B-23AA8113BE06"),
                SensorChains.SensorFamiliesOtherSensors,
                new Uri("belremex://shared/images/genericsensorfamilyicon"),
                SignalCoupling.Ac | SignalCoupling.AcDc | SignalCoupling.Dc,
                SystemUnitsProvider.PhysicalQuantities.Acceleration,
                PhysicalQuantity.PreferredPhysicalQuantities);

            // This array must be built after all ten assignments above, because it captures the
            // property values as they are now; placed earlier, it would hold nulls.
            AllSensorFamily = new[]
            {
                Accelerometers,
                PressureSensors,
                VelocitySensors,
                ProximityProbes,
                Tachometers,
                Lvdts,
                AirGapSensors,
                TemperatureSensors,
                MagneticFluxSensors,
                OtherSensors
            };
        }
    }
}
