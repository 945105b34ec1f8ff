/*
 * Defines the monitoring section of the standard combustion dynamics block, and it adds no
 * persisted settings of its own. Its persistence definition has an empty property list and relies
 * entirely on the base monitoring section definition. A new section is tied to a protection
 * section through the base constructor. The id constructor serves the persistence factory.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.CombustionDynamics
{
    [LocalizedDisplayName(typeof(Base), "MonitoringSection")]
    public class Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection : Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection
    {
        #region Static Members

        /// <summary>
        /// The empty property array means every persisted value comes from the base definition
        /// passed as the last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection>
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection>(
            nameof(Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection),
                new IPropertyDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection>[]
                {
                },
                id => new Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection(id), Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection.PersistanceDefinition
            );

        #endregion

        #region Constructors

        /// <summary>
        /// The protection section is handed to the base, which is where any link between monitoring
        /// and protection settings is kept.
        /// </summary>
        public Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection(Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection protectionSection) : base(protectionSection)
        {
            // Nothing to do.
        }

        public Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection(Guid id) : base(id)
        {
            // Nothing to do.
        }

        #endregion

        #region IPersistanceElement implementations

        /// <summary>
        /// Returns the standard definition, so persistence writes this section under its own type
        /// name rather than the base one.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region IConfigurationSectionBase implementations

        /// <summary>
        /// The result is true only if the standard Mpc4g2 device type appears in the array; an
        /// empty array gives false and a null array throws when the list is built.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        #endregion
    }
}
