/*
 * Declares the SIL monitoring section for the bearing absolute vibration block; it persists
 * nothing beyond the base section's definition and is tied to the SIL device type.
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
public class Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection : Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection
{
    /// <summary>
    /// An empty property list, the id constructor as factory and the base section's definition
    /// passed last; static new hides the base field of the same name.
    /// </summary>
    public static new readonly PersistedElementDefinition<Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection>
        PersistanceDefinition = new(nameof(Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection),
            new IPropertyDefinition<Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection>[]
            {
            }, id => new Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection(id), Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Takes a SIL bearing protection section and hands it to the base constructor, so this
    /// constructor only builds a section from that narrower type.
    /// </summary>
    public Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection(
        Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection protectionSection) : base(protectionSection) { }

    public Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection(Guid id) : base(id) { }

    public override bool IsInvolvedInDevice(params DeviceType[] devices) =>
        new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
}
