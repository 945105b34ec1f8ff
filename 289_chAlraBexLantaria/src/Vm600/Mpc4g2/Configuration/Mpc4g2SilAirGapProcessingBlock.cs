/*
 * Defines the SIL variant of the air-gap processing block, narrowing its protection and monitoring
 * sections to the SIL section types and registering both for persistence. The persistence
 * definition reaches the private Protection setter through its lambdas. SetProtectionSection
 * rejects any other section type, and IsInvolvedInDevice ties the block to Mpc4g2SilDeviceType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

[LocalizedDisplayName(typeof(ProcessingBlocks), "AirGapProcessingBlock_Name")]
public class Mpc4g2SilAirGapProcessingBlock : Mpc4g2AirGapProcessingBlock
{
    /// <summary>
    /// Lists both sections by name with getter and setter lambdas, uses the id constructor as
    /// factory and passes the base block's definition last.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2SilAirGapProcessingBlock> PersistanceDefinition =
        new(nameof(Mpc4g2SilAirGapProcessingBlock), new IPropertyDefinition<Mpc4g2SilAirGapProcessingBlock>[]
        {
            new ObjectDefinition<Mpc4g2SilAirGapProcessingBlock, Mpc4g2SilAirGapProcessingBlockProtectionSection>(
                "Protection", processingBlock => processingBlock.Protection,
                (processingBlock, protection) => processingBlock.Protection = protection, true),
            new ObjectDefinition<Mpc4g2SilAirGapProcessingBlock, Mpc4g2SilAirGapProcessingBlockMonitoringSection>(
                "Monitoring", processingBlock => processingBlock.Monitoring,
                (processingBlock, monitoring) => processingBlock.Monitoring = monitoring, true)
        }, id => new Mpc4g2SilAirGapProcessingBlock(id), Mpc4g2AirGapProcessingBlock.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Hiding with new means a base-typed reference sees the base property, not this SIL-typed one.
    /// </summary>
    public new Mpc4g2SilAirGapProcessingBlockProtectionSection Protection
    {
        get => GetValue<Mpc4g2SilAirGapProcessingBlockProtectionSection>();
        private set => SetValue(value);
    }

    public new Mpc4g2SilAirGapProcessingBlockMonitoringSection Monitoring
    {
        get => GetValue<Mpc4g2SilAirGapProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    /// <summary>
    /// Sets a fresh SIL protection section; Monitoring is left unset here.
    /// </summary>
    public Mpc4g2SilAirGapProcessingBlock()
    {
        Protection = new Mpc4g2SilAirGapProcessingBlockProtectionSection();
    }

    /// <summary>
    /// Used by the persistence factory; it sets no sections, so they come in through the
    /// definition's setters.
    /// </summary>
    public Mpc4g2SilAirGapProcessingBlock(Guid id) : base(id) { }

    public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
    {
        // A null argument also fails this pattern and throws, with an empty type name in the
        // message.
        if (protectionSection is not Mpc4g2SilAirGapProcessingBlockProtectionSection silProtectionConfiguration)
            throw new ArgumentException(
                $"Section type of type \"{protectionSection?.GetType().Name}\" is not allowed for SIL Air Gap processing block.");
        Protection = silProtectionConfiguration;
    }

    /// <summary>
    /// Copies the arguments into a list and checks for Mpc4g2SilDeviceType, so a call with no
    /// devices returns false.
    /// </summary>
    public override bool IsInvolvedInDevice(params DeviceType[] devices) =>
        new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
}
