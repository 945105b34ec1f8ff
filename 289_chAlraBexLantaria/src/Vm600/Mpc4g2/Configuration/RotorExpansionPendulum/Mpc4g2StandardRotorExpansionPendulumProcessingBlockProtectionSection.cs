using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;

/// <summary>
/// Protection section of the rotor expansion pendulum block used on standard devices.
/// </summary>
[LocalizedDisplayName(typeof(Base), nameof(Base.ProtectionSection))]
public class Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection : Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection
{
    public static readonly PersistedElementDefinition<Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection> PersistanceDefinition;

    /// <summary>
    /// Returns the standard-specific definition so the section persists under its own type name.
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection"/> class.
    /// </summary>
    public Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection()
    {
    }

    /// <inheritdoc />
    public Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Determines whether this instance is involved in devices of the specified <see cref="DeviceType"/>.
    /// </summary>
    /// <param name="devices">The <see cref="DeviceType"/>s.</param>
    /// <returns>
    /// <c>true</c> if this instance is involved in device; otherwise, <c>false</c>.
    /// </returns>
    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // Restricts this section to the standard device type; an empty device list gives false.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }

    /// <inheritdoc />
    static Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection()
    {
        // Adds no properties of its own and chains to the base section definition; the factory
        // recreates the section by id when loading.
        PersistanceDefinition = new(
            nameof(Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection),
            new IPropertyDefinition<Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection>[]
            {
            },
            id => new Mpc4g2StandardRotorExpansionPendulumProcessingBlockProtectionSection(id),
            Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition
        );
    }
}
