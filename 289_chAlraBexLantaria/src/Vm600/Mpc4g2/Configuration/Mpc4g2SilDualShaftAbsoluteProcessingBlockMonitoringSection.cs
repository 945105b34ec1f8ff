/*
 * Defines the SIL monitoring section for the dual shaft absolute block. It adds no persisted
 * properties to its parent, registers its own element definition, and answers device queries only
 * for the SIL device type. Unlike the protection sections, both of its constructors are public.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof(Base), "MonitoringSection")]
    public class Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection : Mpc4g2DualShaftAbsoluteProcessingBlockMonitoringSection
    {
        #region Static
        public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection> PersistanceDefinition;

        static Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection()
        {
            // The stored name is "Mpc4g2SilDualShaftAbsoluteMonitoringMode". The factory lambda
            // rebuilds an instance from its Guid, and the parent definition is passed last.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection>(
                "Mpc4g2SilDualShaftAbsoluteMonitoringMode",
                new IPropertyDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection>[] { },
                id => new Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection(id),
                Mpc4g2DualShaftAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);
        }
        #endregion

        #region Construction
        public Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection()
            : base()
        {
        }

        /// <summary>
        /// The persistence factory calls this constructor to recreate a section with a stored id.
        /// </summary>
        public Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection(Guid id)
            : base(id)
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns the static definition, so instances report the SIL type rather than the
        /// parent's.
        /// </summary>
        public override IElementDefinition
            ElementDefinition => PersistanceDefinition;

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only when the SIL device type appears among the arguments; no arguments
            // gives false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
        #endregion
    }
}
