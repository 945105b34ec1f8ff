/*
 * Fills the shared ConfigurationPersistanceManager singleton with what its persistence layer is
 * given for the package identified by Standard.Vm600.GlobalProvider.PackageId. It registers a set
 * of package upgrades, the persistence definitions of the two rack types, and then, through a
 * chain of helper calls, the definitions of module element types and enums. RegisterDefinitions is
 * the only public entry point, and it fixes the order in which the upgrade manager and the element
 * definition registry receive their entries. Every registration is a side effect on static state
 * reached through Instance, and nothing is returned. The Mpc4g2 helper hands each type's static
 * PersistanceDefinition member to RegisterDefinition, and each enum to RegisterEnum<T> as a type
 * argument.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;

namespace ch.AlraBex.Lantaria.Vm600.Serialization;

public static partial class SerializationRegister
{
    /// <summary>
    /// Runs the whole registration sequence in a fixed order: the upgrade set first, then the two
    /// rack definitions, then the helper methods one after another, with RegisterSerializers last.
    /// Each step writes into the same singleton, so calling this method changes process-wide state
    /// and not a local copy. The method takes no input and returns nothing, so its effect can only
    /// be seen through the upgrade manager and the definition registry afterwards.
    /// </summary>
    public static void RegisterDefinitions()
    {
        // Gives the upgrade manager the package id together with the result of
        // GetPackagesUpgrades, reached through a namespace and a class that share the name
        // SerializationVersionConversions. The upgrade set is tied to the package id, not to any
        // single element definition. It is handed over before any element definition in this
        // method reaches the registry.
        ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(Standard.Vm600.GlobalProvider.PackageId, SerializationVersionConversions.SerializationVersionConversions.GetPackagesUpgrades());
        // The two rack types are registered directly here, not through a helper. Each one passes
        // its own static PersistanceDefinition member, in the same call shape used for every
        // element type in RegisterMpc4g2Definitions.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Configuration.Vm600Rack1U.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Configuration.Vm600Rack6U.PersistanceDefinition);
        // These helper calls run strictly in the order written, so every entry from
        // RegisterMpc4g2Definitions reaches the registry before any entry from the standard, SIL,
        // RLC16, CPU, XMC and readback helpers.
        RegisterMpc4g2Definitions();
        RegisterMpc4g2StandardDefinitions();
        RegisterMpc4g2SilDefinitions();
        RegisterRlc16Definitions();
        RegisterCpuDefinitions();
        RegisterXmcDefinitions();
        RegisterVm600ReadbackConfigurationDefinitions();
        // Serializer registration comes after all element definition helpers have returned, so it
        // is the last step of RegisterDefinitions.
        RegisterSerializers();
    }

    /// <summary>
    /// Registers the Mpc4g2 element types and then the Mpc4g2 enums. Every call here goes through
    /// ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry. The element list comes
    /// first, as RegisterDefinition calls on static PersistanceDefinition members, and the enum
    /// list follows, as RegisterEnum&lt;T&gt; calls. A type that is left out of this list gets no
    /// definition from this method. Related types are listed side by side: relays, data entities,
    /// input channels, processing blocks with their sections, channels, slots, boolean entities and
    /// enums.
    /// </summary>
    private static void RegisterMpc4g2Definitions()
    {
        // Relay-related element types come first: the relay, the owner of relay inputs, and the
        // fault relay. The fault relay gets its own definition rather than sharing the relay's.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2Relay.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RelayInputOwner.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2FaultRelay.PersistanceDefinition);
        // The base data entity and the device type are registered here, ahead of the specialised
        // data entity types listed further down.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2Device.PersistanceDefinition);
        // The generic processing block type is registered on its own. Each concrete processing
        // block type further down still gets its own separate entry.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ProcessingBlock.PersistanceDefinition);
        // Sampling settings get their own element definition, separate from the block and device
        // entries around them.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SamplingSettings.PersistanceDefinition);
        // The fixed-limits alarm base comes first, followed by its amplitude, frequency and phase
        // variants, each as a separate definition.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2FixedLimitsAlarm.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AmplitudeFixedLimitsAlarm.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2FrequencyFixedLimitsAlarm.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2PhaseFixedLimitsAlarm.PersistanceDefinition);
        // The adaptive-monitoring trip multiplier matrix is registered as four separate
        // definitions: the matrix, its row type, and its coefficient and limit info types. Each
        // nested type has its own entry and none is folded into the matrix.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AdaptiveMonitoringTripMultiplierMatrix.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo.PersistanceDefinition);
        // The analog output type is registered here. Its slot and slot-collection wrappers are
        // registered later as separate closed generic types.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AnalogOutput.PersistanceDefinition);
        // The data entity variants begin here: static, scalar, difference, frequency-line, phasor,
        // max-value, math-function, vector, pair, centerline, eccentricity, waveform, spectrum and
        // orbit domains. Each variant passes its own PersistanceDefinition, so a new variant needs
        // its own line in this list.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StaticDomainDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ScalarDomainDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2PressureDifferenceDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2TemperatureDifferenceDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DeviceScalarDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2FrequencyLineDomainDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2PhasorDomainDataEntity.PersistanceDefinition);
        // The max-value data entities come in groups: a physical-quantity static variant, then
        // S-max and V-max each in static, scalar and vector forms, six entries in all after the
        // first.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2PhysicalQuantityMaxStaticDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SMaxStaticDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SMaxScalarDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SMaxVectorDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2VMaxStaticDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2VMaxScalarDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2VMaxVectorDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2MathFunctionDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialExpansionDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StaticDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2VectorDomainDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2CartesianPairDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftCenterlineDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2EccentricityDomainDataEntity.PersistanceDefinition);
        // Waveform and direct-waveform data entities are registered as two distinct types, as are
        // spectrum and full-spectrum, and orbit and filtered orbit.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2WaveformDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DirectWaveformDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SpectrumDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2FullSpectrumDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2OrbitDataEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2FilteredOrbitDataEntity.PersistanceDefinition);
        // Input channel types and their reference types follow. The input channel, auxiliary,
        // tacho and quasi-static channels come first, and the quasi-static and tacho reference
        // types after them; the dynamic channel and its references appear further down.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2InputChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AuxiliaryInputChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2TachoInputChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticInputChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticInputChannelReference.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2TachoInputChannelReference.PersistanceDefinition);
        // Two frequency span parameter types are registered, the plain one and the monitoring one,
        // each with its own definition.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2FrequencySpanParameters.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2MonitoringFrequencySpanParameters.PersistanceDefinition);
        // The logical function and gear ratio types are registered here. The logical function also
        // gets slot and slot-collection definitions later.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2LogicalFunction.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2GearRatio.PersistanceDefinition);
        // Processing block families begin here. Each block type is followed by its protection
        // section and, for some blocks, a monitoring section, and every section is its own entry.
        // For the bearing absolute vibration block that makes three calls: block, protection
        // section and monitoring section.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2BearingAbsoluteVibrationProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2CombustionDynamicsProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2CombustionDynamicsProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualBearingAbsoluteProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftRelativeProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftAbsoluteProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);
        // The dual-shaft axial position blocks, both shaft end and collar, are registered with
        // protection sections only and no monitoring section entry.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftAxialPositionCollarProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        // The shared base of the dual-shaft axial position protection sections is registered as a
        // definition in its own right, in addition to the two concrete sections above it.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase.PersistanceDefinition);
        // The dual mathematical function and differential housing expansion blocks each come with
        // a protection section only.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualMathematicalFunctionProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialHousingExpansionProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection.PersistanceDefinition);
        // The dual processing block type is registered separately from each concrete dual block
        // type above it.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualProcessingBlock.PersistanceDefinition);
        // The shaft relative block follows the same three-entry pattern as the bearing absolute
        // vibration block: block, protection section, monitoring section.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftRelativeProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
        // The voltages/temperatures block is registered with no section entry next to it.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2VoltagesTemperaturesProcessingBlock.PersistanceDefinition);
        // The dynamic input channel and the input channel reference types are registered here,
        // next to the dynamic input channel reference. All three are separate from the
        // quasi-static and tacho references registered earlier.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DynamicInputChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2InputChannelReference.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DynamicInputChannelReference.PersistanceDefinition);
        // Two limit types are registered here: the adaptive monitoring limit and the fixed-limits
        // alarm limit. They are separate from the alarm and matrix types registered above.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AdaptiveMonitoringLimit.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2FixedLimitsAlarmLimit.PersistanceDefinition);
        // The air gap block gets block, protection and monitoring entries.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AirGapProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AirGapProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AirGapProcessingBlockMonitoringSection.PersistanceDefinition);
        // A hydro device monitoring section is registered alone, with no hydro block or protection
        // section beside it in this list.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2HydroDeviceProcessingBlockMonitoringSection.PersistanceDefinition);
        // The magnetic flux and dynamic custom blocks each follow the three-entry pattern of
        // block, protection section and monitoring section.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2MagneticFluxProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2MagneticFluxProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2MagneticFluxProcessingBlockMonitoringSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DynamicCustomProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DynamicCustomProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DynamicCustomProcessingBlockMonitoringSection.PersistanceDefinition);
        // Channel types come next: the base channel, single, dynamic, quasi-static and tacho
        // channels, then the dual channel family with dynamic and auxiliary variants.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2Channel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SingleChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DynamicChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2TachoChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DynamicDualChannel.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AuxiliaryDualChannel.PersistanceDefinition);
        // The dual-channel copy info type gets its own definition beside the channel types.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualChannelCopyInfo.PersistanceDefinition);
        // Each closed generic type has its own static members in C#, so
        // Slot<Mpc4g2Channel>.PersistanceDefinition is a separate value from
        // Slot<Mpc4g2Relay>.PersistanceDefinition. Every element type that sits in a slot
        // therefore needs its own Slot<T> line here.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<Mpc4g2Channel>.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<Mpc4g2LogicalFunction>.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<Mpc4g2Relay>.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<Mpc4g2AnalogOutput>.PersistanceDefinition);
        // Slot collections are closed generic types as well, so each element type gets its own
        // SlotCollection<T> entry alongside its Slot<T> entry.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<Mpc4g2Channel>.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<Mpc4g2LogicalFunction>.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<Mpc4g2Relay>.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<Mpc4g2AnalogOutput>.PersistanceDefinition);
        // The interface-typed relay wrappers are different closed generic types from the
        // Mpc4g2Relay-typed ones above, so both pairs are registered. Here the collection is
        // listed before the slot, the reverse of the order used for the concrete types.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<IMpc4g2Relay>.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<IMpc4g2Relay>.PersistanceDefinition);
        // The device processing block type is registered here, after the slot wrappers, followed
        // by the position and speed blocks, each with its protection section.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DeviceProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2PositionProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2PositionProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SpeedProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SpeedProcessingBlockProtectionSection.PersistanceDefinition);
        // Three specific boolean entity types (not-running, card-locked and common) are registered
        // here. The common type's enum is registered near the end of this method.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2NotRunningBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2CardLockedBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2CommonBooleanEntity.PersistanceDefinition);
        // Quasi-static blocks for custom, pressure and temperature follow, each paired with a
        // protection section and none with a monitoring section.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticCustomProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticPressureProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticTemperatureProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);
        // Shaft axial position blocks for shaft end and collar, plus the shaft eccentricity block,
        // each come as block plus protection section.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftAxialPositionCollarProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftEccentricityProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ShaftEccentricityProcessingBlockProtectionSection.PersistanceDefinition);
        // The delta quasi-static temperature and pressure blocks each come as block plus
        // protection section.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DeltaQuasiStaticPressureProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition);
        // The collar-based rotor position, differential expansion and rotor expansion blocks each
        // register a block and a protection section.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorPositionCollarProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialExpansionCollarProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorExpansionCollarProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        // The pendulum expansion family: rotor, housing and differential pendulum blocks with
        // protection sections, plus the shared pendulum block base.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorExpansionPendulumProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ExpansionPendulumProcessingBlockBase.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2HousingExpansionProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2HousingExpansionProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialExpansionPendulumProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition);
        // The shared base of the pendulum protection sections is registered after the concrete
        // pendulum sections, in addition to them.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase.PersistanceDefinition);
        // The generic quasi-static and dual quasi-static blocks and their protection sections are
        // registered here, separately from the specialised quasi-static blocks above.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualQuasiStaticProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualQuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);
        // Taper-based expansion blocks follow in single and dual forms for differential, plain and
        // rotor expansion. In the differential single taper pair the protection section is listed
        // before its block, so block-then-section order is not uniform across this list.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialExpansionDualTaperProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DifferentialExpansionSingleTaperProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ExpansionSingleTaperProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ExpansionDualTaperProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorExpansionDualTaperProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorExpansionSingleTaperProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
        // The dual collar expansion family registers differential and rotor blocks, their
        // protection sections, and a shared protection section base, interleaved rather than
        // grouped by block.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualDifferentialExpansionCollarProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualRotorExpansionCollarProcessingBlock.PersistanceDefinition);
        // The dual proximity sensors quasi-static block and the generic expansion taper block each
        // come with their protection section.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ExpansionTaperProcessingBlock.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ExpansionTaperProcessingBlockProtectionSection.PersistanceDefinition);
        // The single processing block type is registered here, separately from each concrete
        // single block type registered above.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SingleProcessingBlock.PersistanceDefinition);
        // The dynamic processing block monitoring and protection sections are registered as types
        // of their own, in addition to the block-specific sections above.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DynamicProcessingBlockMonitoringSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DynamicProcessingBlockProtectionSection.PersistanceDefinition);
        // Configuration section types follow: the base section, the monitoring and protection
        // sections, and a static data entity variant of each.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ConfigurationSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2MonitoringConfigurationSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ProtectionConfigurationSection.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition);
        // The scalar component type is registered on its own, between the configuration sections
        // and the boolean entities.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2ScalarComponent.PersistanceDefinition);
        // The remaining boolean entity types begin with the base type. They are followed by
        // variants for measurement input, alarm, bad data quality, DSI, logical function,
        // operating mode, sensor checks and input channel bypass, each with its own definition.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2BooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2MeasurementInputBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2AlarmBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2BadDataQualityFlagBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DsiBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2LogicalFunctionBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2OperatingModeBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2SensorNokCheckBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2DualSensorNokCheckBooleanEntity.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Mpc4g2InputChannelBypassBooleanEntity.PersistanceDefinition);
        // Enum registration follows all element definitions. RegisterEnum<T> takes the enum only
        // as a type argument, so no instance and no PersistanceDefinition member is involved.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2DeviceDsiIndex>();
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2AcAnalogOutputOperator>();
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2OutputScalingMode>();
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2WindowType>();
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2SpectrumAveragingMethod>();
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2SMaxMethod>();
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2VMaxMethod>();
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2EccentricityCalculationMethod>();
        // The data flags enum is registered the same way as the other enums, through its type
        // argument alone.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2DataFlags>();
        // The common boolean entity type enum goes with the Mpc4g2CommonBooleanEntity definition
        // registered above; both are registered, each by its own call.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2CommonBooleanEntityType>();
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2OperatingMode>();
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<Mpc4g2FaultRelayInputType>();
        // MathematicalFunction has no Mpc4g2 prefix, but it is registered here with the same
        // RegisterEnum<T> call and is the last entry of the method.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<MathematicalFunction>();
    }
}
