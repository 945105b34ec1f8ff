/*
 * Hands the persistence definitions of the Mpc4g2 standard device, its two relay types and 35
 * processing-block families to the element definition registry reached through
 * ConfigurationPersistanceManager.Instance. One private method does all the work as 82
 * straight-line RegisterDefinition calls in a fixed sequence, each passing a type's static
 * PersistanceDefinition. Within each family the block is registered first, then its monitoring
 * section where one exists, then its protection section. Being private in a partial class, the
 * method runs only when another member of SerializationRegister calls it. The using list supplies
 * one configuration namespace per family, so adding a family means adding both its using line and
 * its calls.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.AirGap;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.CombustionDynamics;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticPressure;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticTemperature;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionDualTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionPendulum;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionSingleTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionSingleTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionDualTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialHousingExpansion;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualDifferentialExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualBearingAbsolute;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualMathematicalFunction;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAbsolute;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftRelative;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.HousingExpansion;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Position;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticCustom;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticPressure;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticTemperature;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftEccentricity;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftRelative;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Speed;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DynamicCustom;

namespace ch.AlraBex.Lantaria.Vm600.Serialization
{
    /// <summary>
    /// Registers element definitions of this assembly with the definition registry.
    /// </summary>
    public static partial class SerializationRegister
    {
        #region Register configuration definitions ...

        /// <summary>
        /// The number of calls follows from the groups: 1 device + 2 relays + 9 families with three
        /// entries + 26 families with two entries gives 1 + 2 + 27 + 52 = 82 calls. Nothing here
        /// finds types by reflection or scanning, so a definition reaches the registry only if a
        /// line below names it. If any call throws, the exception leaves this method at once. The
        /// later definitions are then never registered, and this method does nothing to undo the
        /// calls that already ran.
        /// </summary>
        private static void RegisterMpc4g2StandardDefinitions()
        {
            // Every line reads Instance and ElementDefinitionRegistry again instead of keeping
            // them in a local, so each definition goes to whatever registry that chain returns at
            // the moment of its own call. Reading a PersistanceDefinition member also runs any
            // static initialization of its owning type that has not run yet, so such work happens
            // here, in the order of these lines.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDevice.PersistanceDefinition);
            // The relays come directly after the device and ahead of every processing block, and
            // Mpc4g2StandardRelay and Mpc4g2SilRelay each get an entry of their own.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRelay.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SilRelay.PersistanceDefinition);
            // AirGap opens the nine three-entry families, and in each of them the
            // MonitoringSection call sits between the block and the ProtectionSection, as it does
            // here.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardAirGapProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardAirGapProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardAirGapProcessingBlockProtectionSection.PersistanceDefinition);
            // BearingAbsoluteVibration keeps the AirGap order exactly: block, then
            // MonitoringSection, then ProtectionSection.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection.PersistanceDefinition);
            // CombustionDynamics is the third triple in a row, and the family after it is the
            // first to have no monitoring section.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardCombustionDynamicsProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection.PersistanceDefinition);
            // From DeltaQuasiStaticPressure on, families without a MonitoringSection take two
            // calls: the block, then its ProtectionSection. The two Delta families use the same
            // pressure-then-temperature order as the QuasiStaticPressure and
            // QuasiStaticTemperature pairs registered later.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);
            // The Expansion families that follow mix DifferentialExpansion and RotorExpansion
            // variants instead of sorting them by name. Every one of them, up to and including
            // DifferentialHousingExpansion, is a two-call group.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialExpansionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition);
            // RotorExpansionPendulum comes directly after its DifferentialExpansion counterpart,
            // and RotorExpansionSingleTaper does the same two calls later. RotorExpansionDualTaper
            // and RotorExpansionCollar are registered apart from their DifferentialExpansion
            // counterparts.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorExpansionPendulumProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorExpansionDualTaperProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialHousingExpansionProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection.PersistanceDefinition);
            // The Dual families from here on mix the two shapes. DualBearingAbsolute,
            // DualShaftAbsolute and DualShaftRelative add a monitoring section.
            // DualDifferentialExpansionCollar, DualRotorExpansionCollar, DualMathematicalFunction
            // and the two DualShaftAxialPosition families register only a block and a protection
            // section.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualRotorExpansionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            // DualBearingAbsolute is the first Dual family with a MonitoringSection, and
            // DualShaftAbsolute and DualShaftRelative below follow the same three-call shape.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualBearingAbsoluteProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);
            // DualMathematicalFunction is the only mathematical-function family in this list, and
            // it registers just a block and a protection section.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualMathematicalFunctionProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftAbsoluteProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);
            // The two DualShaftAxialPosition families register ShaftEnd before Collar. Their
            // non-Dual counterparts later register Collar before ShaftEnd.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            // DualShaftRelative is the last Dual family and the last of the three Dual triples.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftRelativeProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);
            // None of the remaining families has a Dual prefix. HousingExpansion has the same
            // two-call shape as DifferentialHousingExpansion, which is registered earlier.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardHousingExpansionProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardPositionProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardPositionProcessingBlockProtectionSection.PersistanceDefinition);
            // QuasiStaticCustom is a two-call group, unlike DynamicCustom at the end of the
            // method, which adds a MonitoringSection.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardQuasiStaticCustomProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardQuasiStaticPressureProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardQuasiStaticTemperatureProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);
            // The families in this stretch have the same shape as their Dual counterparts
            // registered earlier. RotorExpansionCollar, ShaftAxialPositionCollar and
            // ShaftAxialPositionShaftEnd are two-call groups here, just as
            // DualRotorExpansionCollar, DualShaftAxialPositionCollar and
            // DualShaftAxialPositionShaftEnd are.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorExpansionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorPositionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardShaftAxialPositionCollarProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardShaftEccentricityProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection.PersistanceDefinition);
            // ShaftRelative is a three-call group, matching DualShaftRelative registered earlier.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardShaftRelativeProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);
            // Speed registers only a block and a protection section, like most of the families
            // before it.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardSpeedProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardSpeedProcessingBlockProtectionSection.PersistanceDefinition);
            // MagneticFlux and DynamicCustom close the list as the last two of the nine three-call
            // families.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardMagneticFluxProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection.PersistanceDefinition);
            // DynamicCustom is the ninth three-call family and the last group in the method. A
            // family added after it would keep the same order of block first, then its sections.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDynamicCustomProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection.PersistanceDefinition);
            // This is the 82nd and last registration, and the method then returns without a value.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection.PersistanceDefinition);
        }

        #endregion
    }
}
