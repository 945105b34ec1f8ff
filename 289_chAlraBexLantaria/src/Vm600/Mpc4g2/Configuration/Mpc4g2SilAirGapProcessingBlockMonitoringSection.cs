/*
 * Declares the SIL monitoring section for the air-gap block, which adds no persisted properties of
 * its own and binds the section to the SIL device type.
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

[LocalizedDisplayName(typeof(Base), "MonitoringSection")]
public class Mpc4g2SilAirGapProcessingBlockMonitoringSection : Mpc4g2AirGapProcessingBlockMonitoringSection
{
    /// <summary>
    /// The empty property array leaves every persisted value to the base section's definition;
    /// static new hides the base field, and the ElementDefinition override makes virtual lookups
    /// return this one.
    /// </summary>
    public static new readonly PersistedElementDefinition<Mpc4g2SilAirGapProcessingBlockMonitoringSection>
        PersistanceDefinition = new(nameof(Mpc4g2SilAirGapProcessingBlockMonitoringSection),
            new IPropertyDefinition<Mpc4g2SilAirGapProcessingBlockMonitoringSection>[]
            {
            }, id => new Mpc4g2SilAirGapProcessingBlockMonitoringSection(id), Mpc4g2AirGapProcessingBlockMonitoringSection.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public Mpc4g2SilAirGapProcessingBlockMonitoringSection() { }

    public Mpc4g2SilAirGapProcessingBlockMonitoringSection(Guid id) : base(id) { }

    /// <summary>
    /// True only when Mpc4g2SilDeviceType is among the arguments.
    /// </summary>
    public override bool IsInvolvedInDevice(params DeviceType[] devices) =>
        new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
}
