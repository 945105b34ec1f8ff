/*
 * Declares the SIL protection section for the air-gap block; it persists nothing beyond the base
 * section's definition and is tied to the SIL device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

[LocalizedDisplayName(typeof(Base), "ProtectionSection")]
public class Mpc4g2SilAirGapProcessingBlockProtectionSection : Mpc4g2AirGapProcessingBlockProtectionSection
{
    /// <summary>
    /// No properties of its own: the id constructor serves as factory and the base protection
    /// definition is passed last; static new hides the base field of the same name.
    /// </summary>
    public static new readonly PersistedElementDefinition<Mpc4g2SilAirGapProcessingBlockProtectionSection>
        PersistanceDefinition = new(nameof(Mpc4g2SilAirGapProcessingBlockProtectionSection),
            new IPropertyDefinition<Mpc4g2SilAirGapProcessingBlockProtectionSection>[]
            {
            }, id => new Mpc4g2SilAirGapProcessingBlockProtectionSection(id), Mpc4g2AirGapProcessingBlockProtectionSection.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public Mpc4g2SilAirGapProcessingBlockProtectionSection() { }

    public Mpc4g2SilAirGapProcessingBlockProtectionSection(Guid id) : base(id) { }

    /// <summary>
    /// Returns true only if the argument list contains Mpc4g2SilDeviceType; an empty call gives
    /// false.
    /// </summary>
    public override bool IsInvolvedInDevice(params DeviceType[] devices) =>
        new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
}
