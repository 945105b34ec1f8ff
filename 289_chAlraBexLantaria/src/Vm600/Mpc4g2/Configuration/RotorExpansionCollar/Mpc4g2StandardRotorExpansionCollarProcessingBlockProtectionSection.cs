/*
 * Defines the protection section paired with the standard rotor expansion collar block. It adds
 * nothing but a persistence definition linked to the parent section's definition, an element
 * definition that returns it, and a device check for the standard device type. The public
 * parameterless constructor is the one the block uses. The Guid constructor is protected and is
 * reached through the definition's factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionCollar
{
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection : Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection
    {
        /// <summary>
        /// Declares no properties and chains to the parent section's definition. Its lambda is the
        /// caller of the protected Guid constructor below.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection>
             PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection>(
                "Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection", new IPropertyDefinition<Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection>[] { },
                (id) => new Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection(id), Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            // Returns this class's definition rather than the inherited one.
            get { return PersistanceDefinition; }
        }

        public Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection()
            : base()
        {
        }

        /// <summary>
        /// Protected, but still callable from the factory lambda because that lambda is written
        /// inside this class.
        /// </summary>
        protected Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only if the standard device type appears among the arguments. With no
            // arguments it returns false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }

}
