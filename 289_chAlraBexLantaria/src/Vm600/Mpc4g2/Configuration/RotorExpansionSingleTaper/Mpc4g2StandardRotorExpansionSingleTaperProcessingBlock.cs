/*
 * Defines the standard-device single-taper rotor expansion block, which is built on a
 * Mpc4g2DualChannel passed to its base. Unlike the collar blocks, it hides the inherited
 * Protection with a property typed as its own standard section and stored by name through GetValue
 * and SetValue. The dual-channel constructor creates that section and passes it this block. The
 * Guid constructor, used by the persistence factory, creates none. Its persistence definition adds
 * no properties, chains to the parent's definition, and the device check accepts only the standard
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionSingleTaper
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.RotorExpansionSingleTaperProcessingBlock_Name))]
    public class Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock : Mpc4g2RotorExpansionSingleTaperProcessingBlock
    {
        /// <summary>
        /// The lambda rebuilds a block from an id without a dual channel. That is why the Guid
        /// constructor exists alongside the dual-channel one.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock>(
                "Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock",
                new IPropertyDefinition<Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock>[] { },
                (id) => new Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock(id), Mpc4g2RotorExpansionSingleTaperProcessingBlock.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// The new modifier hides the base member rather than overriding it, so which Protection is
        /// read depends on the static type of the reference. This one reads and writes the value
        /// under the name "Protection".
        /// </summary>
        public new Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection Protection
        {
            // Retrieves the stored value as the standard section type.
            get { return GetValue<Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection>(nameof(Protection)); }
            // The setter is private, so only this class can replace the section, which the
            // dual-channel constructor does once.
            private set { SetValue(value, nameof(Protection)); }
        }
        public Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock(Mpc4g2DualChannel dualChannel)
            : base(dualChannel)
        {
            // Passes this block to the section's internal constructor, so the section is created
            // already linked to its owner.
            Protection = new Mpc4g2StandardRotorExpansionSingleTaperProcessingBlockProtectionSection(this);
        }

        /// <summary>
        /// Creates no protection section, so Protection holds only what the stored value provides.
        /// </summary>
        public Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Accepts only the standard device type. An empty argument list gives false and a null
            // array throws.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }
}
