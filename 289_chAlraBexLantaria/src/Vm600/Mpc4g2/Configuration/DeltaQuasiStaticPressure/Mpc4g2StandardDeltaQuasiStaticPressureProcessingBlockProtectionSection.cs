/*
 * Defines the protection section of the standard delta quasi static pressure block and adds no
 * persisted properties of its own. The block creates it with the parameterless constructor, while
 * the persistence factory uses the id constructor when loading. Its only behaviour beyond the base
 * is naming its own persistence definition and limiting device involvement to the standard Mpc4g2
 * device type.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticPressure
{
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection : Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection
    {
        #region Static Members

        /// <summary>
        /// The empty property list leaves every persisted value to the base protection section
        /// definition supplied as the last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection>
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection>(
            nameof(Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection),
                new IPropertyDefinition<Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection>[]
                {
                },
                id => new Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection(id), Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition
            );

        #endregion

        #region Constructors

        /// <summary>
        /// The id is not forwarded here, so any identity for a freshly created section comes from
        /// the base parameterless constructor.
        /// </summary>
        public Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection()
        {
            // Nothing to do.
        }

        public Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection(Guid id) : base(id)
        {
            // Nothing to do.
        }

        #endregion

        #region IPersistanceElement implementations

        /// <summary>
        /// Returning this standard definition makes loading recreate this exact type, which the
        /// block's SetProtectionSection type check requires.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region IConfigurationSectionBase implementations

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only when the standard Mpc4g2 device type is in the array; an empty array
            // yields false and a null array throws while building the list.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        #endregion
    }
}
