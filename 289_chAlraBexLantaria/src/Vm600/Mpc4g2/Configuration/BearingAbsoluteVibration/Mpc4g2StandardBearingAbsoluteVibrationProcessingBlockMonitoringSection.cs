/*
 * Defines the standard-device monitoring section for the Mpc4g2 bearing absolute vibration
 * processing block. One constructor takes the matching standard protection section and passes it
 * to the base class. The other rebuilds the section from a Guid for the persistence factory. No
 * properties are added, so persistence relies on the chained base definition, and the device check
 * matches only the standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration
{
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "MonitoringSection")]
    public class Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection :
        ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection
    {
        #region Constructor
        /// <summary>
        /// The parameter type limits pairing to the standard protection section; the argument goes
        /// straight to the base constructor.
        /// </summary>
        public Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection(Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection protectionSection)
            : base(protectionSection)
        {
        }

        /// <summary>
        /// Called by the persistence factory below with a stored id.
        /// </summary>
        public Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection(Guid id)
            : base(id)
        {
        }
        #endregion
        #region IElement Members
        /// <summary>
        /// No entries of its own; stored values come from the chained base monitoring section
        /// definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection>("Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection",
                new IPropertyDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection>[] {
        },
                id => new Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection(id),
                Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection.PersistanceDefinition);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get
            {
                return Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection.PersistanceDefinition;
            }
        }
        #endregion

        #region IConfigurationElement members
        /// <summary>
        /// True only when the standard device type is among the arguments; an empty argument list
        /// returns false.
        /// </summary>
        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion
    }
}
