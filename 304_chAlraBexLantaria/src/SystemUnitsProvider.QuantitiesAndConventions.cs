using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
    public partial class SystemUnitsProvider
    {
        public static class PhysicalQuantities
        {
            public static PhysicalQuantity Acceleration { get { return Instance._physicalQuantityAcceleration; } }

            public static PhysicalQuantity Airgap { get { return Instance._physicalQuantityAirgap; } }

            public static PhysicalQuantity Angle { get { return Instance._physicalQuantityAngle; } }

            public static PhysicalQuantity Current { get { return Instance._physicalQuantityCurrent; } }

            public static PhysicalQuantity Displacement { get { return Instance._physicalQuantityDisplacement; } }

            public static PhysicalQuantity Distance { get { return Instance._physicalQuantityDistance; } }

            public static PhysicalQuantity DynamicPressure { get { return Instance._physicalQuantityDynamicPressure; } }

            public static PhysicalQuantity ElapsedTime { get { return Instance._physicalQuantityElapsedTime; } }

            public static PhysicalQuantity EnvelopingAcceleration { get { return Instance._physicalQuantityEnvelopingAcceleration; } }

            public static PhysicalQuantity EnvelopingDynamicPressure { get { return Instance._physicalQuantityEnvelopingDynamicPressure; } }

            public static PhysicalQuantity Expansion { get { return Instance._physicalQuantityExpansion; } }

            public static PhysicalQuantity FilterSlope { get { return Instance._physicalQuantityFilterSlope; } }

            public static PhysicalQuantity Frequency { get { return Instance._physicalQuantityFrequency; } }

            public static PhysicalQuantity Gap { get { return Instance._physicalQuantityGap; } }

            public static PhysicalQuantity GapCurrent { get { return Instance._physicalQuantityGapCurrent; } }

            public static PhysicalQuantity GapVoltage { get { return Instance._physicalQuantityGapVoltage; } }

            public static PhysicalQuantity Generic { get { return Instance._physicalQuantityGeneric; } }

            public static PhysicalQuantity Head { get { return Instance._physicalQuantityHead; } }

            public static PhysicalQuantity MagneticFlux { get { return Instance._physicalQuantityMagneticFlux; } }

            public static PhysicalQuantity MagneticFluxVariation { get { return Instance._physicalQuantityMagneticFluxVariation; } }

            public static PhysicalQuantity Phase { get { return Instance._physicalQuantityPhase; } }

            public static PhysicalQuantity Pole { get { return Instance._physicalQuantityPole; } }

            public static PhysicalQuantity Position { get { return Instance._physicalQuantityPosition; } }

            public static PhysicalQuantity Pressure { get { return Instance._physicalQuantityPressure; } }

            public static PhysicalQuantity Ratio { get { return Instance._physicalQuantityRatio; } }

            public static PhysicalQuantity RotationSpeed { get { return Instance._physicalQuantityRotationSpeed; } }

            public static PhysicalQuantity StaticPressure { get { return Instance._physicalQuantityStaticPressure; } }

            public static PhysicalQuantity Temperature { get { return Instance._physicalQuantityTemperature; } }

            public static PhysicalQuantity TemperatureDifference { get { return Instance._physicalQuantityTemperatureDifference; } }

            public static PhysicalQuantity Time { get { return Instance._physicalQuantityTime; } }

            public static PhysicalQuantity TrackedFrequency { get { return Instance._physicalQuantityTrackedFrequency; } }

            public static PhysicalQuantity TrackedTime { get { return Instance._physicalQuantityTrackedTime; } }

            public static PhysicalQuantity Velocity { get { return Instance._physicalQuantityVelocity; } }

            public static PhysicalQuantity Voltage { get { return Instance._physicalQuantityVoltage; } }

            public static IEnumerable<PhysicalQuantity> IntegrablePhysicalQuantitiesVibration
            {
                get { return new[] { Instance._physicalQuantityAcceleration, Instance._physicalQuantityVelocity, Instance._physicalQuantityDisplacement }; }
            }

            public static IEnumerable<PhysicalQuantity> IntegrablePhysicalQuantitiesMagneticFlux
            {
                get { return new[] { Instance._physicalQuantityMagneticFluxVariation, Instance._physicalQuantityMagneticFlux }; }
            }

            static PhysicalQuantities()
            {
                Initialize();
            }
        }

        public static class AngleConventions
        {
            public static AngleConvention Mathematical { get { return Instance._angleConventionMathematical; } }

            public static AngleConvention American { get { return Instance._angleConventionAmerican; } }

            public static AngleConvention European { get { return Instance._angleConventionEuropean; } }

            public static AngleConvention PolarWaveform { get { return Instance._angleConventionPolarWaveform; } }

            static AngleConventions()
            {
                Initialize();
            }
        }

        public static class PlotLayoutConventions
        {
            public static PlotLayoutConvention European { get { return Instance._plotLayoutConventionEuropean; } }

            static PlotLayoutConventions()
            {
                Initialize();
            }
        }

        public static partial class Units
        {
            public static Unit Bar { get { return Instance._unitBar; } }

            public static Unit Millibar { get { return Instance._unitMillibar; } }

            public static Unit Psi { get { return Instance._unitPsi; } }

            public static Unit Percent { get { return Instance._unitPercent; } }

            public static Unit Decibel { get { return Instance._unitDecibel; } }

            public static Unit DecibelPerOctave { get { return Instance._unitDecibelPerOctave; } }

            public static Unit RevolutionPerMinute { get { return Instance._unitRevolutionPerMinute; } }

            public static Unit RevolutionPerSecond { get { return Instance._unitRevolutionPerSecond; } }

            public static Unit CyclesPerMinute { get { return Instance._unitCyclePerMinute; } }

            public static Unit RotationalHertz { get { return Instance._unitRotationalHertz; } }

            public static Unit Tesla { get { return Instance._unitTesla; } }
        }
    }
}
