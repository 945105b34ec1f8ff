/*
 * Static catalogue of processing block families, each built once as a shared readonly instance.
 * Single-channel families wrap one SensorFamily and take their name from it. Dual- and
 * quad-channel families take their first argument from SensorChains, which the quad constructor
 * uses as the name, followed by a pair of sensor families. Every entry also carries a WPF pack URI
 * to its element image and a sort index. The index bands fix the order: singles use 1 to 10, duals
 * 101 to 109 and quads 201 and 202. Sorting with ProcessingBlockFamily.Compare therefore lists all
 * single families first, then duals, then quads.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
    public static class ProcessingBlockFamilies
    {
        #region Single Channel

        /// <summary>
        /// The name comes from SensorFamilies.ProximityProbes.Name inside the
        /// SingleProcessingBlockFamily constructor. Sort index 1 places this entry before all other
        /// families.
        /// </summary>
        public static readonly ProcessingBlockFamily ProximityProbe = new SingleProcessingBlockFamily(
                new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelProximityProbe.png"), SensorFamilies.ProximityProbes, 1);
        public static readonly ProcessingBlockFamily Velocity = new SingleProcessingBlockFamily(
           new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelVelocity.png"), SensorFamilies.VelocitySensors, 2);
        public static readonly ProcessingBlockFamily Accelerometer = new SingleProcessingBlockFamily(
           new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelAccelerometer.png"), SensorFamilies.Accelerometers, 3);
        public static readonly ProcessingBlockFamily PressureSensor = new SingleProcessingBlockFamily(
           new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelPressureSensor.png"), SensorFamilies.PressureSensors, 4);
        public static readonly ProcessingBlockFamily Tachometer = new SingleProcessingBlockFamily(
           new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelTachometer.png"), SensorFamilies.Tachometers, 5);
        public static readonly ProcessingBlockFamily TemperatureSensor = new SingleProcessingBlockFamily(
           new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelTemperatureSensor.png"), SensorFamilies.TemperatureSensors, 6);
        public static readonly ProcessingBlockFamily Lvdt = new SingleProcessingBlockFamily(
          new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelLvdt.png"), SensorFamilies.Lvdts, 7);
        public static readonly ProcessingBlockFamily AirGapSensor = new SingleProcessingBlockFamily(
          new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelAirGap.png"), SensorFamilies.AirGapSensors, 8);
        public static readonly ProcessingBlockFamily MagneticFluxSensor = new SingleProcessingBlockFamily(
        new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelMagneticFlux.png"), SensorFamilies.MagneticFluxSensors, 9);
        /// <summary>
        /// Uses SensorFamilies.OtherSensors, and index 10 puts it last among the single-channel
        /// families.
        /// </summary>
        public static readonly ProcessingBlockFamily CustomSensor = new SingleProcessingBlockFamily(
           new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/SingleChannelCustomSensor.png"), SensorFamilies.OtherSensors, 10);

        #endregion
        #region Two channel

        /// <summary>
        /// Both sensor family slots hold ProximityProbes here. Mixed entries such as
        /// ProximityProbeAndVelocitySensor pass two different families in the same two positions.
        /// </summary>
        public static readonly ProcessingBlockFamily TwoProximityProbes = new DualProcessingBlockFamily(SensorChains.SensorFamiliesProximityProbes,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/DualChannelProximityProbe.png"), SensorFamilies.ProximityProbes, SensorFamilies.ProximityProbes, 101);

        /// <summary>
        /// Repeats the same-sensor pattern with VelocitySensors in both slots, and index 102 orders
        /// it right after TwoProximityProbes.
        /// </summary>
        public static readonly ProcessingBlockFamily TwoVelocities = new DualProcessingBlockFamily(SensorChains.SensorFamiliesVelocitySensors,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/DualChannelVelocity.png"), SensorFamilies.VelocitySensors, SensorFamilies.VelocitySensors, 102);

        public static readonly ProcessingBlockFamily TwoAccelerometers = new DualProcessingBlockFamily(SensorChains.SensorFamiliesAccelerometers,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/DualChannelAccelerometer.png"), SensorFamilies.Accelerometers, SensorFamilies.Accelerometers, 103);

        public static readonly ProcessingBlockFamily TwoPressureSensors = new DualProcessingBlockFamily(SensorChains.SensorFamiliesPressureSensors,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/DualChannelPressureSensor.png"), SensorFamilies.PressureSensors, SensorFamilies.PressureSensors, 104);

        public static readonly ProcessingBlockFamily TwoTemperatureSensors = new DualProcessingBlockFamily(SensorChains.SensorFamiliesTemperatureSensors,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/DualChannelTemperatureSensor.png"), SensorFamilies.TemperatureSensors, SensorFamilies.TemperatureSensors, 105);

        /// <summary>
        /// The proximity probe family goes in the first slot and the velocity family in the second.
        /// The quad entry for the same pair keeps this order.
        /// </summary>
        public static readonly ProcessingBlockFamily ProximityProbeAndVelocitySensor = new DualProcessingBlockFamily(SensorChains.SensorFamiliesProximityProbeAndVelocitySensor,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/DualChannelProximityProbeAndVelocity.png"), SensorFamilies.ProximityProbes, SensorFamilies.VelocitySensors, 106);

        public static readonly ProcessingBlockFamily ProximityProbeAndAccelerometer = new DualProcessingBlockFamily(SensorChains.SensorFamiliesProximityProbeAndAccelerometer,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/DualChannelProximityProbeAndAccelerometer.png"), SensorFamilies.ProximityProbes, SensorFamilies.Accelerometers, 107);

        /// <summary>
        /// Index 108 places it after the mixed pairs and just before AnyTwoSensors.
        /// </summary>
        public static readonly ProcessingBlockFamily TwoLvdtSensors = new DualProcessingBlockFamily(SensorChains.SensorFamiliesLvdts,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/DualChannelLvdt.png"), SensorFamilies.Lvdts, SensorFamilies.Lvdts, 108);

        /// <summary>
        /// Passes null for both sensor families instead of a fixed pair. Index 109 makes it the
        /// last dual-channel family.
        /// </summary>
        public static readonly ProcessingBlockFamily AnyTwoSensors = new DualProcessingBlockFamily(SensorChains.SensorFamiliesAnySensors,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/DualChannelAnyTwoSensors.png"), null, null, 109);


        #endregion
        #region Quad channel

        /// <summary>
        /// The quad constructor holds only two sensor families, FamilyOne and FamilyTwo, even
        /// though ChannelType is Quad. The SensorChains value passed first becomes the family's
        /// name.
        /// </summary>
        public static readonly ProcessingBlockFamily QuadProximityProbesAndAccelerometers = new QuadProcessingBlockFamily(SensorChains.SensorFamiliesProximityProbeAndAccelerometer,
        new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/QuadChannelProximityProbeAndAccelerometer.png"), 
        SensorFamilies.ProximityProbes, SensorFamilies.Accelerometers, 201);

        /// <summary>
        /// Index 202 makes this the last family in any list sorted by SortIndex.
        /// </summary>
        public static readonly ProcessingBlockFamily QuadProximityProbesAndVelocitySensors = new QuadProcessingBlockFamily(SensorChains.SensorFamiliesProximityProbeAndVelocitySensor,
            new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/QuadChannelProximityProbeAndVelocity.png"),
            SensorFamilies.ProximityProbes, SensorFamilies.VelocitySensors, 202);

        #endregion
    }
}
