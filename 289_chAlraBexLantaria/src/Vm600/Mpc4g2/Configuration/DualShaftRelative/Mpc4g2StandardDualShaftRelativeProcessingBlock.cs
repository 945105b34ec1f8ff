/*
 * Configures a dual shaft relative processing block for the Mpc4g2 standard device type, owning a
 * protection section and a monitoring section. Both sections are registered in the persistence
 * definition as mandatory child objects, each with a getter and a setter delegate. The
 * parameterless constructor creates only the protection section. SetProtectionSection lets callers
 * replace that section after checking its concrete type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftRelative;

[LocalizedDisplayName(typeof(ProcessingBlocks), "DualShaftRelativeProcessingBlock_Name")]
public class Mpc4g2StandardDualShaftRelativeProcessingBlock : Mpc4g2DualShaftRelativeProcessingBlock
{
    /// <summary>
    /// Each ObjectDefinition pairs a property name with accessors; the setter delegates sit inside
    /// the class, so they can reach the private Protection setter that outside callers cannot.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlock>(nameof(Mpc4g2StandardDualShaftRelativeProcessingBlock), new IPropertyDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlock>[]
    {
        new ObjectDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlock, Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection>(nameof(Protection), processingBlock => processingBlock.Protection, delegate(Mpc4g2StandardDualShaftRelativeProcessingBlock processingBlock, Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection protection)
        {
            processingBlock.Protection = protection;
        }, isMandatory: true),
        new ObjectDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlock, Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection>(nameof(Monitoring), processingBlock => processingBlock.Monitoring, delegate(Mpc4g2StandardDualShaftRelativeProcessingBlock processingBlock, Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection monitoring)
        {
            processingBlock.Monitoring = monitoring;
        }, isMandatory: true)
    }, (Guid id) => new Mpc4g2StandardDualShaftRelativeProcessingBlock(id), Mpc4g2DualShaftRelativeProcessingBlock.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Both section properties read and write the inherited value store under their own property
    /// names, the same names the ObjectDefinitions above pass.
    /// </summary>
    public Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection Protection
    {
        get
        {
            return GetValue<Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection>(nameof(Protection));
        }
        private set
        {
            SetValue(value, nameof(Protection));
        }
    }

    public Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection Monitoring
    {
        get
        {
            return GetValue<Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection>(nameof(Monitoring));
        }
        set
        {
            SetValue(value, nameof(Monitoring));
        }
    }

    public Mpc4g2StandardDualShaftRelativeProcessingBlock()
    {
        // Monitoring is not assigned here, so it stays unset until something calls its setter.
        Protection = new Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection();
    }

    public Mpc4g2StandardDualShaftRelativeProcessingBlock(Guid id)
        : base(id)
    {
    }

    public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
    {
        // The pattern match fails for any other IMpc4g2ProtectionConfigurationSection
        // implementation and for null; both throw ArgumentException before Protection is touched.
        if (!(protectionSection is Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection protection))
        {
            throw new ArgumentException("Unknown protection section type");
        }
        Protection = protection;
    }

    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // Same device check as the sections: true only if Mpc4g2StandardDeviceType is among the
        // arguments.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }
}
