/*
 * Defines the standard-device monitoring section of the Mpc4g2 air-gap processing block. It adds
 * no stored properties of its own: its persistence definition has an empty property list and
 * chains to the base monitoring section's definition, and its device check accepts only the
 * standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.AirGap
{
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "MonitoringSection")]
    public class Mpc4g2StandardAirGapProcessingBlockMonitoringSection :
        Mpc4g2AirGapProcessingBlockMonitoringSection
    {
        #region Constructors
        public Mpc4g2StandardAirGapProcessingBlockMonitoringSection()
        {
        }

        /// <summary>
        /// Used by the persistence factory lambda to rebuild a section from its stored id.
        /// </summary>
        public Mpc4g2StandardAirGapProcessingBlockMonitoringSection(Guid id)
            : base(id)
        {
        }
        #endregion

        #region IConfigurationElement members

        /// <summary>
        /// Returns true only when the standard device type appears among the arguments; an empty
        /// argument list gives false.
        /// </summary>
        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion

        #region IElement Members
        /// <summary>
        /// With the empty array, every persisted value comes from the chained base definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardAirGapProcessingBlockMonitoringSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardAirGapProcessingBlockMonitoringSection>("Mpc4g2StandardAirGapProcessingBlockMonitoringSection",
                new IPropertyDefinition<Mpc4g2StandardAirGapProcessingBlockMonitoringSection>[] {
                },
                id => new Mpc4g2StandardAirGapProcessingBlockMonitoringSection(id),
                Mpc4g2AirGapProcessingBlockMonitoringSection.PersistanceDefinition);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get
            {
                return Mpc4g2StandardAirGapProcessingBlockMonitoringSection.PersistanceDefinition;
            }
        }
        #endregion
    }
}
