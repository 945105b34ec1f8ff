/*
 * Defines the protection section that the standard rotor position collar block assigns in its
 * parameterless constructor. It contributes a persistence definition without properties, chained
 * to the parent section's definition, plus a device check for the standard type. Construction goes
 * through the public parameterless constructor, or through the protected Guid constructor via the
 * definition's factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorPositionCollar
{
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection : Mpc4g2RotorPositionCollarProcessingBlockProtectionSection
    {
        /// <summary>
        /// The definition lists no properties, so this level adds no persisted state. The lambda is
        /// what reaches the protected Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection>
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection>(
                "Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection>[] { },
                (id) => new Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection(id),
                Mpc4g2RotorPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            // Returns this class's definition so the element is reported as the standard section.
            get { return PersistanceDefinition; }
        }

        public Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection()
            : base()
        {
        }

        /// <summary>
        /// Protected, but still callable from the factory lambda written inside this class.
        /// </summary>
        protected Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only when the standard device type is passed. A null array makes the
            // List constructor throw ArgumentNullException.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }
}
