/*
 * Defines the standard-device protection section for the Mpc4g2 bearing absolute vibration
 * processing block. One constructor forwards a Rectifier value to the base class. The other
 * rebuilds the section from a Guid for the persistence factory. Persistence adds no properties and
 * chains to the base protection section's definition, and the device check matches only the
 * standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration
{
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection :
        ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection
    {
        #region Constructor
        /// <summary>
        /// Forwards the rectifier argument unchanged to the base constructor; this class keeps no
        /// copy of it.
        /// </summary>
        public Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection(Rectifier spectrumDefaultPreferredRectifier)
            : base(spectrumDefaultPreferredRectifier)
        {
        }

        /// <summary>
        /// Used by the persistence factory lambda with a stored id.
        /// </summary>
        public Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }
        #endregion
        #region IElement Members
        /// <summary>
        /// With an empty property list, every persisted value comes from the chained base
        /// definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection>("Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection>[] {
        },
                id => new Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection(id),
                Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection.PersistanceDefinition);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get
            {
                return Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection.PersistanceDefinition;
            }
        }
        #endregion

        #region IConfigurationElement members
        /// <summary>
        /// True only when the standard device type appears among the arguments; with no arguments
        /// the list is empty and the result is false.
        /// </summary>
        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion
    }
}
