using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Localization = ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    /// <summary>
    /// Represent the SIL protection section of the speed processing block.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2SilSpeedProcessingBlockProtectionSection : Mpc4g2SpeedProcessingBlockProtectionSection
    {
        /// <summary>
        /// Persisted element definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilSpeedProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilSpeedProcessingBlockProtectionSection>("Mpc4g2SilSpeedProcessingBlockProtectionSection", CreatePropertySet: () => new IPropertyDefinition<Mpc4g2SilSpeedProcessingBlockProtectionSection>[] {
        }, Factory: id => new Mpc4g2SilSpeedProcessingBlockProtectionSection(id),
        ParentPersistedElementDefinition: Mpc4g2SpeedProcessingBlockProtectionSection.PersistanceDefinition);

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilSpeedProcessingBlockProtectionSection" /> class.
        /// </summary>
        public Mpc4g2SilSpeedProcessingBlockProtectionSection()
        {
            // Nothing to do.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilSpeedProcessingBlockProtectionSection" /> class with the provided identifier.
        /// </summary>
        /// <param name="id">Identifier of the new instance.</param>
        public Mpc4g2SilSpeedProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
            // Nothing to do.
        }

        #region Public Properties

        /// <summary>
        /// The SIL section returns its own definition, whose parent is the speed protection
        /// definition, so it reloads as the SIL type.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region IConfigurationNode Members

        /// <summary>
        /// Gets value indicating whether node is involved in the device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        /// <returns><c>true</c> in case of success; otherwise <c>false</c>.</returns>
        /// <seealso cref="IConfigurationNode.IsInvolvedInDevice(DeviceType[])"/>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The section belongs only to the SIL device type. Any other device set, including an
            // empty one, returns false.
            return devices.Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion
    }
}
