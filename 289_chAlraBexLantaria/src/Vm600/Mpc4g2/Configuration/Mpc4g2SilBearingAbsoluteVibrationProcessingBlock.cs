/*
 * Defines the SIL variant of the bearing absolute vibration block, narrowing protection and
 * monitoring to SIL section types and persisting both by name. A new block picks its protection
 * rectifier from the sensor family, while the id constructor leaves the sections to be filled in
 * by persistence. SetProtectionSection accepts only the SIL protection type, and
 * IsInvolvedInDevice limits the block to the SIL device type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

[LocalizedDisplayName(typeof(ProcessingBlocks), "BearingAbsoluteVibration_Name")]
public class Mpc4g2SilBearingAbsoluteVibrationProcessingBlock : Mpc4g2BearingAbsoluteVibrationProcessingBlock
{
    /// <summary>
    /// Persists Protection and Monitoring through getter and setter lambdas, builds instances with
    /// the id constructor, and passes the base block's definition last.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2SilBearingAbsoluteVibrationProcessingBlock>
        PersistanceDefinition = new(nameof(Mpc4g2SilBearingAbsoluteVibrationProcessingBlock),
            new IPropertyDefinition<Mpc4g2SilBearingAbsoluteVibrationProcessingBlock>[]
            {
                new ObjectDefinition<Mpc4g2SilBearingAbsoluteVibrationProcessingBlock, Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection>(
                    "Protection", processingBlock => processingBlock.Protection,
                    (processingBlock, protection) => processingBlock.Protection = protection, true),
                new ObjectDefinition<Mpc4g2SilBearingAbsoluteVibrationProcessingBlock, Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection>(
                    "Monitoring", processingBlock => processingBlock.Monitoring,
                    (processingBlock, monitoring) => processingBlock.Monitoring = monitoring, true)
            }, id => new Mpc4g2SilBearingAbsoluteVibrationProcessingBlock(id), Mpc4g2BearingAbsoluteVibrationProcessingBlock.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Hiding with new means only references typed as this class get the SIL section type.
    /// </summary>
    public new Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection Protection
    {
        get => GetValue<Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection>();
        private set => SetValue(value);
    }

    public new Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection Monitoring
    {
        get => GetValue<Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    /// <summary>
    /// The base constructor runs first with the same sensor family, then Protection is set to a SIL
    /// section built with the chosen rectifier.
    /// </summary>
    public Mpc4g2SilBearingAbsoluteVibrationProcessingBlock(SensorFamily sensorFamily) : base(sensorFamily)
    {
        // Example: SensorFamilies.Accelerometers gives FrequencyDomain.BandRms.Rms; any family
        // that Accelerometers.Equals does not match gives BandRms.ScaledPeak.
        var rectifier = SensorFamilies.Accelerometers.Equals(sensorFamily)
            ? SystemRectifierProvider.FrequencyDomain.BandRms.Rms
            : SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak;

        Protection = new Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection(rectifier);
    }

    public Mpc4g2SilBearingAbsoluteVibrationProcessingBlock(Guid id) : base(id) { }

    public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
    {
        // Null fails the pattern too, so it throws with an empty type name in the message.
        if (protectionSection is not Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection silProtectionConfiguration)
            throw new ArgumentException(
                $"Section type of type \"{protectionSection?.GetType().Name}\" is not allowed for SIL BearingAbsoluteVibration processing block.");
        Protection = silProtectionConfiguration;
    }

    /// <summary>
    /// True only if Mpc4g2SilDeviceType is among the arguments; a call with no devices returns
    /// false.
    /// </summary>
    public override bool IsInvolvedInDevice(params DeviceType[] devices) =>
        new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
}
