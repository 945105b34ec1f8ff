/*
 * Fills the shared element definition registry, reached through the
 * ConfigurationPersistanceManager singleton, with the persistence definitions of the SIL device
 * and its processing block and section types. Each call reads one type's static
 * PersistanceDefinition and passes it to RegisterDefinition, so the method is a flat run of 80
 * calls with no branching, no local state and no call using another call's result. The list is
 * grouped by processing block: the device definition comes first, then each block is followed
 * directly by the section types that belong to it. Because the method is private, only members of
 * the partial SerializationRegister class can call it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionDualTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;

namespace ch.AlraBex.Lantaria.Vm600.Serialization
{
    public static partial class SerializationRegister
    {
        /// <summary>
        /// Registers the serializable vm600 mp4g2 SIL definitions in the serialization manager.
        /// </summary>
        private static void RegisterMpc4g2SilDefinitions()
        {
            // The device definition is registered before any block. Reading each static
            // PersistanceDefinition may run that type's static initialization at this point. There
            // is no try block here, so an exception from such an initializer or from
            // RegisterDefinition propagates out of this method and skips every registration after
            // it.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDevice.PersistanceDefinition);
            // Air gap is the first of nine blocks registered with both a monitoring and a
            // protection section, always in the order block, monitoring, protection. When a new
            // section type is added for a block, placing it next to that block's lines keeps the
            // grouping readable.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilAirGapProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilAirGapProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilAirGapProcessingBlockProtectionSection.PersistanceDefinition);
            // Bearing absolute vibration and combustion dynamics repeat the three-line pattern, so
            // each adds three definitions to the registry rather than two.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilBearingAbsoluteVibrationProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilCombustionDynamicsProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection.PersistanceDefinition);
            // From here on, most blocks have only a protection section, which gives two-line
            // pairs. Of the 35 block types registered in this method, 26 follow this
            // block-plus-protection form.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition);
            // The delta quasi static temperature pair matches the delta pressure pair above it.
            // Neither has a monitoring section, unlike the air gap, bearing absolute vibration and
            // combustion dynamics groups.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);
            // Differential expansion is registered in collar, dual taper, pendulum and single
            // taper variants. Each variant is a separate block type with its own protection
            // section type, so each needs its own pair of calls rather than one shared entry.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialExpansionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialExpansionPendulumProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition);
            // The rotor expansion pendulum pair sits between differential expansion variants
            // rather than in name order. Each line in this method passes only one definition and
            // reads nothing set by another line.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorExpansionPendulumProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
            // The rotor expansion single and dual taper pairs mirror the differential expansion
            // taper pairs above, and again have a protection section only.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorExpansionSingleTaperProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorExpansionDualTaperProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
            // Housing expansion appears twice in this list. The differential variant is registered
            // here and the plain housing expansion block further down, each as a distinct pair of
            // types.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialHousingExpansionProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection.PersistanceDefinition);
            // The dual differential expansion collar and dual rotor expansion collar blocks have
            // their own block and protection types. These are separate from the single
            // differential expansion collar pair above and the rotor expansion collar pair further
            // down.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualRotorExpansionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            // The dual bearing absolute, dual shaft absolute and dual shaft relative groups each
            // register three definitions, including a monitoring section. The dual mathematical
            // function and dual axial position groups placed between them register only a block
            // and its protection section.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualBearingAbsoluteProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);
            // Dual mathematical function is the only mathematical function block registered here.
            // Like most blocks, it comes with just a protection section.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualMathematicalFunctionProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftAbsoluteProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);
            // Axial position is registered in shaft end and collar variants, in dual form here and
            // in single-shaft form further down. That makes four separate block types, each paired
            // with its own protection section.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftRelativeProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);
            // The plain housing expansion pair is distinct from the differential housing expansion
            // pair registered earlier.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilHousingExpansionProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilHousingExpansionProcessingBlockProtectionSection.PersistanceDefinition);
            // Position and rotor position collar are registered as unrelated block types at
            // different places in the list, each with only a protection section.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilPositionProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilPositionProcessingBlockProtectionSection.PersistanceDefinition);
            // Custom blocks come in quasi static and dynamic forms. The quasi static one here has
            // only a protection section, while the dynamic one registered last also has a
            // monitoring section.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilQuasiStaticCustomProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilQuasiStaticCustomProcessingBlockProtectionSection.PersistanceDefinition);
            // The quasi static pressure and temperature blocks are separate types from the delta
            // variants near the top of the list. Each of the four registers its own block and
            // protection definitions.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilQuasiStaticPressureProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilQuasiStaticTemperatureProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorExpansionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorPositionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            // The single-shaft collar and shaft end axial position pairs match the dual-shaft
            // variants registered earlier, but they use their own types.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilShaftAxialPositionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);
            // Shaft eccentricity pairs a block with a protection section. The shaft relative group
            // right after it also adds a monitoring section, as its dual counterpart above does.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilShaftEccentricityProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilShaftRelativeProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);
            // Speed is a two-line pair, with no monitoring section registered for it.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilSpeedProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilSpeedProcessingBlockProtectionSection.PersistanceDefinition);
            // Magnetic flux and dynamic custom close the list with three-line groups. A new block
            // type can be appended after them, with its section types right behind it.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilMagneticFluxProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilMagneticFluxProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDynamicCustomProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection.PersistanceDefinition);
            // This is the last of the 80 calls: 1 device, 35 blocks, 9 monitoring sections and 35
            // protection sections. Every block has a protection section registered, and the tally
            // is worth rechecking whenever a type is added here or removed.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilDynamicCustomProcessingBlockProtectionSection.PersistanceDefinition);
        }
    }
}
