/*
 * Registers the persistence definitions of the Xmx configuration types, and two Xmx enums, with
 * the element definition registry held by the ConfigurationPersistanceManager singleton. The one
 * method reads each type's static PersistanceDefinition and passes it to RegisterDefinition. It
 * then registers the two enums under string labels given at the call site. It keeps no state of
 * its own, so every effect lands in the shared registry reached through
 * ConfigurationPersistanceManager.Instance. Because the method is private and the class is a
 * static partial class, it can only be called from code inside SerializationRegister.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.AirGap;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.CustomDynamic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualBearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualShaftRelative;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.CustomQuasiStatic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.MagneticFlux;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.QuadJournalBearingVibration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Temperature;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Voltage;

namespace ch.AlraBex.Lantaria.Vm600.Serialization
{
    public static partial class SerializationRegister
    {
        /// <summary>
        /// Runs one straight list of calls with no branching and no return value. Calling it twice
        /// therefore submits every definition a second time, and how a repeated definition is
        /// treated is decided inside RegisterDefinition, not here. There is no try/catch. If one
        /// call throws, the calls after it never run, and only the entries before it are
        /// registered.
        /// </summary>
        private static void RegisterXmcDefinitions()
        {
            // The container type is named by a partial path starting at Xmx rather than through a
            // using directive. C# resolves that path by searching the enclosing namespaces, so it
            // resolves under ch.AlraBex.Lantaria.Vm600. Moving this file to another namespace can
            // change or break that lookup.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                .RegisterDefinition(Xmx.Configuration.SerializationForDevice.DeviceConfigurationContainer
                    .PersistanceDefinition);
            // Reading PersistanceDefinition through the type name starts that type's static
            // initialization here if it has not run yet. If the initialization throws, the error
            // reaches this method wrapped in a TypeInitializationException and ends the
            // registration run at this point. The same holds for every later PersistanceDefinition
            // read.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(XmxDevice
                .PersistanceDefinition);
            // XmvDevice and XmvsDevice are separate types next to XmxDevice, and each has its own
            // PersistanceDefinition. A new device type of this kind needs its own
            // RegisterDefinition line like these two.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(XmvDevice
                .PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(XmvsDevice
                .PersistanceDefinition);
            // The XmxChannel family starts here, first with the single, dual and quad channel
            // definitions. Removing a line takes that type's definition out of the registry, even
            // though the type itself still compiles.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(XmxChannel
                .PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(XmxDualChannel
                .PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(XmxQuadChannel
                .PersistanceDefinition);


            // The copy-info types for dual and quad channels have definitions of their own,
            // separate from XmxDualChannel and XmxQuadChannel, so each one is registered
            // explicitly rather than through its channel.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(XmxDualChannelCopyInfo
                .PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(XmxQuadChannelCopyInfo
                .PersistanceDefinition);

            // Slot<XmxChannel> is a closed generic type. Under C# rules each closed generic type
            // has its own static members, so this reads the PersistanceDefinition for the
            // XmxChannel argument only. A Slot with a different type argument would need its own
            // registration call.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                .RegisterDefinition(Common.Configuration.Slots.Slot<XmxChannel>.PersistanceDefinition);
            // Registers the channel kinds named dynamic, quasi-static, single and tacho. Each is a
            // separate type with its own static PersistanceDefinition, so none of them is covered
            // by the XmxChannel registration above.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicDualChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicQuadChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxQuasiStaticChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxSingleChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxTachoChannel.PersistanceDefinition);
            // Input channel types come paired with reference types: XmxInputChannelReference,
            // XmxQuasiStaticInputChannelReference, XmxTachoInputChannelReference and
            // XmxDynamicInputChannelReference. Both members of each pair are registered. The
            // dynamic pair is split by the auxiliary input channel line, and that placement has no
            // effect because nothing here depends on order.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxInputChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxInputChannelReference.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicInputChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxQuasiStaticInputChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxQuasiStaticInputChannelReference.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxTachoInputChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxTachoInputChannelReference.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxAuxiliaryInputChannel.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicInputChannelReference.PersistanceDefinition);
            // Like Slot<XmxChannel> above, SlotCollection<XmxChannel> carries static members
            // specific to the XmxChannel argument. This call registers only that one closed type.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                Common.Configuration.Slots.SlotCollection<XmxChannel>.PersistanceDefinition);
            // Processing block registrations start here and run until the quad journal bearing
            // section. Most block kinds are followed by their MonitoringSection type, and several
            // also by a StandardDynamicProcessing type. Each of those companion types is a
            // distinct type with its own definition, so each one is passed separately.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicProcessingBlockMonitoringSection.PersistanceDefinition);
            // The with-processings dynamic block and its monitoring section are registered
            // separately from XmxDynamicProcessingBlock and its section. Each of these types
            // supplies its own static PersistanceDefinition.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicWithProcessingsProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicWithProcessingsProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxQuasiStaticProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxQuasiStaticProcessingBlockMonitoringSection.PersistanceDefinition);
            // The device, voltages and temperatures processing blocks are registered with no
            // monitoring section beside them in this method.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDeviceProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxVoltagesProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxTemperaturesProcessingBlock.PersistanceDefinition);
            // The shaft relative block is registered with both companions, its monitoring section
            // and its standard dynamic processing. The custom dynamic, bearing absolute vibration,
            // air gap and magnetic flux blocks below follow the same three-line pattern.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxShaftRelativeProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxShaftRelativeProcessingBlockStandardDynamicProcessing.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxCustomDynamicProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxCustomDynamicProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxCustomDynamicProcessingBlockStandardDynamicProcessing.PersistanceDefinition);
            // The custom quasi-static block and its monitoring section come from the
            // CustomQuasiStatic namespace imported at the top of the file.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxCustomQuasiStaticProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxCustomQuasiStaticProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxSpeedProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxSpeedProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxSingleProcessingBlock.PersistanceDefinition);
            // The static data entity monitoring configuration section sits among the processing
            // blocks, but it is a standalone type, registered by reading its own
            // PersistanceDefinition like the rest.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxStaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxBearingAbsoluteVibrationProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxBearingAbsoluteVibrationProcessingBlockStandardDynamicProcessing.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxHydroDeviceProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxAirGapProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxAirGapProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxAirGapProcessingBlockStandardDynamicProcessing.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxMagneticFluxProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxMagneticFluxProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxMagneticFluxProcessingBlockStandardDynamicProcessing.PersistanceDefinition);
            // The dual processing blocks start here: shaft relative, bearing absolute vibration
            // and shaft absolute vibration. Each is registered together with its monitoring
            // section.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDualProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDualShaftRelativeProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDualShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDualBearingAbsoluteVibrationProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDualShaftAbsoluteVibrationProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection.PersistanceDefinition);
            // The quad processing block and the quad journal bearing vibration block and section
            // close the processing block registrations.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxQuadProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxQuadJournalBearingVibrationProcessingBlock.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection.PersistanceDefinition);
            // Registers the dynamic processing types: the base type, the standard one, the
            // auxiliary one and the demodulation auxiliary one. Each subtype's definition is
            // passed separately.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDynamicProcessing.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxStandardDynamicProcessing.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxAuxiliaryDynamicProcessing.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDemodulationAuxiliaryDynamicProcessing.PersistanceDefinition);
            // Data entity registrations start here and run until the vector domain entity. They
            // cover scalar, static, spectrum, waveform, orbit, shaft centerline, cartesian pair,
            // phasor and maximum-value entities. Each one is a separate RegisterDefinition call on
            // its own type.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxScalarDomainDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxStaticDomainDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxStaticDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxStaticDataEntityWithAmplitude.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDeviceScalarDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxSpectrumDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxWaveformDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxFullSpectrumDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxMultiChannelSpectrumDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxOrbitDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxShaftCenterlineDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxCartesianPairDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxFilteredOrbitDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxFrequencyLineDomainDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxPhasorDomainDataEntity.PersistanceDefinition);
            // The maximum-value entities are registered one type at a time: the physical quantity,
            // SMax and VMax variants, in static, scalar and vector forms.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxPhysicalQuantityMaxStaticDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxSMaxScalarDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxSMaxStaticDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxVMaxStaticDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxVMaxScalarDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxVMaxVectorDataEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxVectorDomainDataEntity.PersistanceDefinition);
            // Registers the monitoring limit and alarm types: the adaptive limit, both fixed
            // limits alarms, and the limit type used by the fixed limits alarm.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxAdaptiveMonitoringLimit.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxAmplitudeFixedLimitsAlarm.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxFixedLimitsAlarm.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxFixedLimitsAlarmLimit.PersistanceDefinition);
            // Registers the boolean entity types. The alarm and sensor check variants, single and
            // dual, are listed as their own types next to XmxBooleanEntity, so each needs its own
            // call.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxAlarmBooleanEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxBooleanEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxSensorNokCheckBooleanEntity.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxDualSensorNokCheckBooleanEntity.PersistanceDefinition);
            // Registers the frequency span parameters, the configuration section types, the
            // sampling settings and the scalar component. These are the last of the
            // RegisterDefinition calls before the enums.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxMonitoringFrequencySpanParameters.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxConfigurationSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxMonitoringConfigurationSection.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxSamplingSettings.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                XmxScalarComponent.PersistanceDefinition);
            // Enums are registered through RegisterEnum with the enum type as the generic argument
            // and a label string, not through a PersistanceDefinition. Here XmxWindowType is
            // registered with the label "XmxWindowType", which matches its type name.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                .RegisterEnum<XmxWindowType>("XmxWindowType");
            // The label passed here, "XmxSpectrumAverageType", is not the type name
            // XmxSpectrumAveragingMethod. The string literal is what identifies this enum to the
            // registry. Renaming the enum type leaves the label unchanged, while editing the
            // literal changes the label under which the enum is registered.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmxSpectrumAveragingMethod>(
                "XmxSpectrumAverageType");
        }
    }
}
