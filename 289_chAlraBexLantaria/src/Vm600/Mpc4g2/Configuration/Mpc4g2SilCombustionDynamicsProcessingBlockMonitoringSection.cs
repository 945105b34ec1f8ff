/*
 * Defines the SIL monitoring section of the combustion dynamics block. It is persisted under the
 * provider's monitoring section name, with no properties beyond those of the parent definition it
 * chains to. One constructor takes the SIL protection section and passes it to the parent, and the
 * persistence factory uses the Guid constructor. It reports involvement only for the SIL device
 * type.
 */
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    using System;
    using System.Collections.Generic;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Standard.Vm600;

    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "MonitoringSection")]
    public class Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection : Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection
    {
        #region persistance

        public new static readonly PersistedElementDefinition<Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection> PersistanceDefinition;

        static Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection>(
                                            Mpc4g2SilModuleProvider.PROCESSING_BLOCK_MONITORING_SECTION_NAME,
                                            new IPropertyDefinition<Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection>[0],
                                            id => new Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection(id),
                                            Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection.PersistanceDefinition);
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// The parameter is typed to the SIL protection section, so this constructor cannot build a
        /// monitoring section from a plain combustion dynamics protection section.
        /// </summary>
        public Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection(Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection protectionSection)
            : base(protectionSection)
        {
        }

        public Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection(Guid id)
            : base(id)
        {
        }

        #endregion

        #region public and internal methods

        /// <summary>
        /// Returns true only when the SIL device type appears among the arguments; an empty array
        /// returns false.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            var devs = new List<DeviceType>(devices);
            return devs.Contains(Standard.Vm600.GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion

    }
}
