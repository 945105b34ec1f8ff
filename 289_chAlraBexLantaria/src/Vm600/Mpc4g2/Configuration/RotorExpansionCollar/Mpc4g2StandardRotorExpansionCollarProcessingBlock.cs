/*
 * Defines the standard-device rotor expansion collar processing block on top of the general collar
 * block. A persistence definition with no properties of its own, chained to the parent's
 * definition, is exposed as the element definition. The parameterless constructor installs the
 * standard protection section. The Guid constructor, which the definition's factory calls,
 * installs no section here. The device check accepts only the standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionCollar
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.RotorExpansionCollarProcessingBlock_Name))]
    public class Mpc4g2StandardRotorExpansionCollarProcessingBlock : Mpc4g2RotorExpansionCollarProcessingBlock
    {
        /// <summary>
        /// Its empty property array means nothing is added at this level, and the lambda lets the
        /// definition create a block from a stored id.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardRotorExpansionCollarProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardRotorExpansionCollarProcessingBlock>(
                "Mpc4g2StandardRotorExpansionCollarProcessingBlock",
                new IPropertyDefinition<Mpc4g2StandardRotorExpansionCollarProcessingBlock>[] { },
                (id) => new Mpc4g2StandardRotorExpansionCollarProcessingBlock(id), Mpc4g2RotorExpansionCollarProcessingBlock.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            // Returns the static definition, so every instance of this class reports the same one.
            get { return PersistanceDefinition; }
        }

        public Mpc4g2StandardRotorExpansionCollarProcessingBlock()
            : base()
        {
            // Set after the base constructor has run, so the standard section is the one left in
            // Protection when construction ends.
            Protection = new Mpc4g2StandardRotorExpansionCollarProcessingBlockProtectionSection();
        }

        /// <summary>
        /// This path skips the Protection assignment and relies only on what base(id) does.
        /// </summary>
        public Mpc4g2StandardRotorExpansionCollarProcessingBlock(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Membership test over a list copy of the arguments, for example (standard, other)
            // gives true and (other) gives false. A null array throws ArgumentNullException.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }
}
