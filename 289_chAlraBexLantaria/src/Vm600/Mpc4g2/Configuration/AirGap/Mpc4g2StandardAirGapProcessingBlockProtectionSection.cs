/*
 * Defines the standard-device protection section of the Mpc4g2 air-gap processing block. It
 * declares no properties of its own. Persistence uses an empty property list chained to the base
 * protection section's definition, plus a factory built on the Guid constructor. Its device check
 * accepts only the standard device type.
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
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2StandardAirGapProcessingBlockProtectionSection :
        Mpc4g2AirGapProcessingBlockProtectionSection
    {
        #region Constructors
        public Mpc4g2StandardAirGapProcessingBlockProtectionSection()
        {
        }

        /// <summary>
        /// Target of the persistence factory lambda, which passes the stored id.
        /// </summary>
        public Mpc4g2StandardAirGapProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }
        #endregion

        #region IConfigurationElement members

        /// <summary>
        /// True only if the standard device type is among the given devices; no arguments means an
        /// empty list and false.
        /// </summary>
        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion

        #region IElement Members
        /// <summary>
        /// The empty array leaves all stored values to the chained base definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardAirGapProcessingBlockProtectionSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardAirGapProcessingBlockProtectionSection>("Mpc4g2StandardAirGapProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2StandardAirGapProcessingBlockProtectionSection>[] {
        },
                id => new Mpc4g2StandardAirGapProcessingBlockProtectionSection(id),
                Mpc4g2AirGapProcessingBlockProtectionSection.PersistanceDefinition);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get
            {
                return Mpc4g2StandardAirGapProcessingBlockProtectionSection.PersistanceDefinition;
            }
        }
        #endregion
    }
}
