/*
 * Makes the Xmc configuration elements known to the shared configuration persistence manager so
 * they can be persisted. RegisterDefinitions first registers package upgrades for the Xmc package
 * id. It then passes the static PersistanceDefinition of each card, channel, processing block,
 * extraction, data entity, alarm, sampling settings and container type to the element definition
 * registry. It ends by registering the enums those elements use, each under a name. Every call
 * goes to the singleton ConfigurationPersistanceManager.Instance, so the effects are process-wide.
 */
namespace ch.AlraBex.Lantaria.Xmc;

using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;

/// <summary>
/// Register all classes that need to be serialized.
/// </summary>
/// <threadsafety static="true" instance="true"/>
public static class SerializationRegister
{
    /// <summary>
    /// Has no guard against a second run and adds every entry again if called twice; it is called
    /// from the assembly initializer.
    /// </summary>
    public static void RegisterDefinitions()
    {
        // The upgrade list comes from SerializationVersionConversions.GetPackagesUpgrades and is
        // keyed by XmcGlobalProvider.PackageId. It goes to the upgrade manager, which is separate
        // from the element definition registry used for everything below.
        ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(
            XmcGlobalProvider.PackageId,
            SerializationVersionConversions.GetPackagesUpgrades());

        // Each element type exposes its own static PersistanceDefinition, and the registry
        // receives that object. The base card comes first; the XmccCard, XmcvCard and XmcvsCard
        // variants are registered further down.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            XmcCard.PersistanceDefinition);

        // Three channel kinds are registered in a row: the generic input channel, then the dynamic
        // and tacho channels.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcInputChannel.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDynamicInputChannel.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcTachoInputChannel.PersistanceDefinition);

        // Processing block definitions are spread over the list: this generic one here, the
        // device, voltage and temperature blocks later, and the dual-shaft, dynamic, aggregation
        // and tacho blocks near the end.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcProcessingBlock.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcExtractionProcessing.PersistanceDefinition);

        // Machine-level data entities for static, frequency line, phasor, scalar and vector
        // values; the cartesian pair variant is registered later, after the shaft centerline
        // entity.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcMachineStaticDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcMachineFrequencyLineDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcMachinePhasorDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcMachineScalarDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcMachineVectorDataEntity.PersistanceDefinition);

        // The four extraction kinds, DC, frequency domain, speed and time domain, follow
        // XmcExtractionProcessing, which is registered above.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDcExtraction.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcFrequencyDomainExtraction.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcSpeedExtraction.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcTimeDomainExtraction.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDeviceProcessingBlock.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcVoltageProcessingBlock.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcTemperatureProcessingBlock.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmccCard.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcvCard.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcvsCard.PersistanceDefinition);

        // Base data entity definitions: XmcDataEntity and XmcStaticDataEntity are registered here,
        // and XmcDynamicDataEntity is registered among the dynamic entities further down.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcStaticDataEntity.PersistanceDefinition);

        // The fixed limit alarm is the only alarm definition in this method.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcFixedLimitAlarm.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDeviceScalarDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcShaftCenterlineDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcMachineCartesianPairDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcSElteToEntity.PersistanceDefinition);

        // Dynamic data entities follow: dual-shaft absolute spectrum, filtered orbit, full
        // spectrum, one-second aggregation spectrum, orbit and spectrum, then the dynamic base and
        // waveform.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDualShaftAbsoluteSpectrumDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcFilteredOrbitDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcFullSpectrumDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcOneSecondSpectralDataAggregationSpectrumDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcOrbitDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcSpectrumDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDynamicDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcWaveformDataEntity.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDualShaftAbsoluteProcessingBlock.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDualShaftRelativeProcessingBlock.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDynamicProcessingBlock.PersistanceDefinition);

        // XmcSamplingSettings is also attached to SamplingSettingsBase in the protobuf model by
        // ProtoSerializationRegister; this call covers the configuration persistence side.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcSamplingSettings.PersistanceDefinition);

        // Dynamic processing definitions: the general kind here with the principal and direct
        // variants, and the auxiliary variant after the aggregation and tacho blocks.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDynamicProcessing.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcPrincipalDynamicProcessing.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcDirectDynamicProcessing.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcOneSecondSpectralDataAggregationProcessingBlock.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcTachoProcessingBlock.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               XmcAuxiliaryDynamicProcessing.PersistanceDefinition);

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
               DeviceConfigurationContainer.PersistanceDefinition);

        // RegisterEnum pairs an enum type with a name string. The names are property-style names
        // such as SignalOrigin or Mode, not the enum type names.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcDynamicInputChannelSignalOrigin>(
            "SignalOrigin");

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcDynamicInputChannelRawBusRouting>(
            "RawBusRouting");

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcDcExtractionMode>(
            "Mode");

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcFrequencyLinesSelection>(
            "FrequenciesExtracted");

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcDynamicProcessingWindowType>(
            "WindowType");

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcDynamicProcessingAveragingType>(
            "AveragingType");

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcMeasurementMode>(
            "MeasurementMode");

        // Uses the name SignalOrigin again, this time with the tacho channel's enum type, so only
        // the type argument tells the two registrations apart.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcTachoInputChannelSignalOrigin>(
            "SignalOrigin");

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcStaticDataEntityOutputDataType>(
            "OutputDataType");

        // The frequency band unit enum is registered under FrequencyUnit, which differs from its
        // type name; this is the last entry of the method.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<XmcFrequencyBandUnit>(
            "FrequencyUnit");
    }
}
