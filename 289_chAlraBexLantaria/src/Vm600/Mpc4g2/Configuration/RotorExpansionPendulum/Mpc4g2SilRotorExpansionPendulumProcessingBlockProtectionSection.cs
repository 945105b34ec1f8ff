using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;

/// <summary>
/// Protection section of the rotor expansion pendulum block used on SIL devices.
/// </summary>
[LocalizedDisplayName(typeof(Base), nameof(Base.ProtectionSection))]
public class Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection : Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection
{
    public static readonly PersistedElementDefinition<Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection> PersistanceDefinition;

    /// <summary>
    /// Returns the SIL-specific definition so the section persists under its own type name.
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection"/> class.
    /// </summary>
    public Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection()
    {
    }

    /// <inheritdoc />
    public Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection(Guid id)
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
        // Restricts this section to the SIL device type; with no devices passed the result is
        // false.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
    }

    /// <inheritdoc />
    static Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection()
    {
        // Adds no properties of its own and chains to the base section definition for everything
        // it persists; the id factory is used to recreate the section when loading.
        PersistanceDefinition = new(
            nameof(Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection),
            new IPropertyDefinition<Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection>[]
            {
            },
            id => new Mpc4g2SilRotorExpansionPendulumProcessingBlockProtectionSection(id),
            Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition
        );
    }
}
