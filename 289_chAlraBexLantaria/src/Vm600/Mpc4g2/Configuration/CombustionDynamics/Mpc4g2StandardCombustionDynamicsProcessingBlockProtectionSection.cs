/*
 * Defines the protection section of the standard combustion dynamics block and contributes no
 * persisted settings beyond its base. The parameterless constructor is what the block uses when it
 * is created from a sensor family. The id constructor is used by the persistence factory when
 * loading. The section reports involvement only for the standard Mpc4g2 device type.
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
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection : Mpc4g2CombustionDynamicsProcessingBlockProtectionSection
    {
        #region Static Members

        /// <summary>
        /// With an empty property array, loading and saving are handled entirely by the base
        /// protection section definition chained as the last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection>
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection>(
            nameof(Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection),
                new IPropertyDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection>[]
                {
                },
                id => new Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection(id), Mpc4g2CombustionDynamicsProcessingBlockProtectionSection.PersistanceDefinition
            );

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor does not forward an id, so the base parameterless constructor runs and
        /// supplies whatever identity a new section gets.
        /// </summary>
        public Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection()
        {
            // Nothing to do.
        }

        public Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection(Guid id) : base(id)
        {
            // Nothing to do.
        }

        #endregion

        #region IPersistanceElement implementations

        /// <summary>
        /// Returning this type's definition makes the factory above recreate the standard subtype
        /// on load, which the block's SetProtectionSection type check then accepts.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region IConfigurationSectionBase implementations

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // An empty array gives false; duplicates in the array do not affect the result.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        #endregion
    }
}
