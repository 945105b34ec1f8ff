/*
 * Defines the protection section owned by the standard single-taper block. A new section can only
 * be built from its owning block through the internal constructor, and the private Guid
 * constructor is reached only through the persistence definition's factory. The definition adds no
 * properties and chains to the parent section's definition. The device check looks for the
 * standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionSingleTaper
{
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection : Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection
    {
        /// <summary>
        /// The factory lambda is the only code shown that calls the private Guid constructor, and
        /// the final argument chains the parent section's definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection>
             PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection>(
                "Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection>[] { },
                (id) => new Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection(id), Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            // Returns this class's definition so the element is identified as the standard
            // section.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// The parameter is typed as the general single-taper block. It is internal, so only code
        /// in this assembly can create a linked section, and the standard block's dual-channel
        /// constructor does so.
        /// </summary>
        internal Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection(Mpc4g2RotorExpansionSingleTaperProcessingBlock processingBlock)
            : base(processingBlock)
        {
        }

        /// <summary>
        /// Because it is private, no code outside this class can build a section this way.
        /// </summary>
        private Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only when Mpc4g2StandardDeviceType is among the arguments, using
            // DeviceType's default equality.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }
}
