/*
 * Defines the SIL variant of the dual bearing absolute protection section. It declares no
 * persisted properties of its own and registers its own element definition, passing the parent's
 * definition along. It reports involvement only for the SIL device type.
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
    public class Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection:Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection
    {
        #region Static
        /// <summary>
        /// Built once by the static constructor and returned by ElementDefinition, so every
        /// instance reports this definition instead of the inherited one.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection> PersistanceDefinition;

        static Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection()
        {
            // The property array is empty, so this type declares no property definitions beyond
            // the parent definition passed last. The factory lambda creates an instance from a
            // stored Guid.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection>(
                "Mpc4g2SilDualBearingAbsoluteProcessingBlockProtection",
                new IPropertyDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection>[] { },
                id => new Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection(id),
                Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);
        }
        #endregion

        #region Construction
        public Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection()
            : base()
        {
        }

        /// <summary>
        /// This is the constructor the factory lambda in PersistanceDefinition calls to recreate a
        /// section with a known id.
        /// </summary>
        public Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }
        #endregion

        #region Overrides
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Copies the params array into a list and checks membership, so calling with no
            // arguments yields false. A null array makes the List constructor throw
            // ArgumentNullException. For example, passing Mpc4g2SilDeviceType together with any
            // other type returns true.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
        #endregion
    }
}
