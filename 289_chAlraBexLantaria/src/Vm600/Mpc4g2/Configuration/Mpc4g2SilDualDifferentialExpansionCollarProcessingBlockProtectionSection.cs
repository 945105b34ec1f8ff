/*
 * Defines the protection section used by the SIL dual differential expansion collar block. It is
 * constructed with its owning SIL block and registers a persisted element definition that adds no
 * properties to the parent's. It turns off the initial-gaps range consistency flag that the base
 * class exposes, and it answers device queries only for the SIL device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection:Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection
    {
        #region Static
        public static readonly PersistedElementDefinition<Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition;

        static Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection()
        {
            // The persisted name ends in Protection rather than the class name's
            // ProtectionSection, and this string is what the definition carries.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection>(
                "Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtection",
                new IPropertyDefinition<Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection>[] { },
                id => new Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection(id),
                Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        }
        #endregion

        #region Construction
        /// <summary>
        /// Accepts only the SIL block type, so this section can be created only for that block. The
        /// block's dual-channel constructor passes itself here.
        /// </summary>
        public Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection(Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock processingBlock)
            : base(processingBlock)
        {
        }

        /// <summary>
        /// Although protected, this constructor is reachable by the factory lambda inside this
        /// class, which recreates sections from a stored Guid.
        /// </summary>
        protected Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Returns false, so any base-class logic gated on this flag treats the initial-gaps range
        /// consistency checks as off for the SIL variant.
        /// </summary>
        protected override bool ApplyInitialGapsRangeConsistencyChecks => false;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Runs a membership test over a copy of the arguments; calling with no arguments gives
            // false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
        #endregion
    }
}
