/*
 * Defines the Standard variant of the rotor expansion pendulum processing block. The parameterless
 * constructor attaches a Standard protection section, and the Guid constructor serves as the
 * persistence definition's factory. IsInvolvedInDevice limits the block to the Standard device
 * type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;

/// <summary>
/// Represents the rotor expansion pendulum processing block for Standard devices.
/// </summary>
[LocalizedDisplayName(typeof(Base), nameof(Base.ProtectionSection))]
public class Mpc4g2StandardRotorExpansionPendulumProcessingBlock : Mpc4g2RotorExpansionPendulumProcessingBlock
{
    /// <summary>
    /// Gets the unique identifier of this type
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2StandardRotorExpansionPendulumProcessingBlock> PersistanceDefinition;

    /// <summary>
    /// Every instance reports the one static Standard definition rather than the base block's
    /// definition.
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Creates a new instance of type <see cref="Mpc4g2StandardRotorExpansionPendulumProcessingBlock"/>.
    /// </summary>
    public Mpc4g2StandardRotorExpansionPendulumProcessingBlock()
    {
        // Only this constructor assigns the Standard protection section here; the Guid constructor
        // leaves Protection to the base constructor.
        Protection = new Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection();
    }

    /// <inheritdoc />
    public Mpc4g2StandardRotorExpansionPendulumProcessingBlock(Guid id)
        : base(id)
    {
    }


    /// <inheritdoc />
    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // Copies the devices into a list and looks for the Standard type, so (Sil) alone gives
        // false, (Sil, Standard) gives true, and a call with no arguments gives false.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }

    /// <inheritdoc />
    static Mpc4g2StandardRotorExpansionPendulumProcessingBlock()
    {
        // The empty property array adds no persisted properties of this type's own, and the last
        // argument links the definition to the base block's definition.
        PersistanceDefinition = new(
            nameof(Mpc4g2StandardRotorExpansionPendulumProcessingBlock),
            new IPropertyDefinition<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>[]
            {
            },
            id => new Mpc4g2StandardRotorExpansionPendulumProcessingBlock(id),
            Mpc4g2RotorExpansionPendulumProcessingBlock.PersistanceDefinition
        );
    }
}
