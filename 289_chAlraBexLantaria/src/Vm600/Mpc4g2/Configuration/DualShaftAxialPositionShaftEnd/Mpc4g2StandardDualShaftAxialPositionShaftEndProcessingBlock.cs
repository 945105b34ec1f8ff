/*
 * Configures a processing block variant that belongs to the Mpc4g2 standard device type and holds
 * one protection section. Its static persistence definition is named after the class, adds no
 * properties of its own and chains to the parent block's definition. The definition's factory
 * creates instances through the id constructor, while the parameterless constructor builds a new
 * block with a fresh protection section.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionShaftEnd;

[LocalizedDisplayName(typeof(ProcessingBlocks), "DualShaftAxialPositionShaftEndProcessingBlock_Name")]
public class Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock : Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock
{
    /// <summary>
    /// The property array is empty, so everything this definition declares comes from the parent
    /// definition passed last.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock> PersistanceDefinition =
        new PersistedElementDefinition<Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock>(nameof(Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock), new IPropertyDefinition<Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock>[0],
            id => new Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock(id), Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection Protection
    {
        get
        {
            // Reads the inherited value store under the key "Protection", the same key the setter
            // writes.
            return GetValue<Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection>(nameof(Protection));
        }
        private set
        {
            SetValue(value, nameof(Protection));
        }
    }

    public Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock()
    {
        Protection = new Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection();
    }

    /// <summary>
    /// Unlike the parameterless constructor, this one leaves Protection unset.
    /// </summary>
    public Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock(Guid id)
        : base(id)
    {
    }

    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // Copies the params array into a list and checks for Mpc4g2StandardDeviceType; no
        // arguments give false, and {other, Mpc4g2StandardDeviceType} gives true.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }
}
