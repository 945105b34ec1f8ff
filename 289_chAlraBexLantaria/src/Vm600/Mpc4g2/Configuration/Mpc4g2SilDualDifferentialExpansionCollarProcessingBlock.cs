/*
 * Defines the SIL variant of the dual differential expansion collar processing block. It registers
 * its own persisted element definition with no extra properties. When built from a dual channel,
 * it installs a SIL-specific protection section that is bound to the block itself. Device queries
 * match only the SIL device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DualDifferentialExpansionCollarProcessingBlock_Name")]
    public class Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock : Mpc4g2DualDifferentialExpansionCollarProcessingBlock
    {
        #region Static
        public static readonly PersistedElementDefinition<Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock> PersistanceDefinition;

        static Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock()
        {
            // Uses the base block's definition as its parent and adds no property definitions of
            // its own.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock>(
                "Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock",
                new IPropertyDefinition<Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock>[] { },
                id => new Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock(id),
                Mpc4g2DualDifferentialExpansionCollarProcessingBlock.PersistanceDefinition);
        }
        #endregion

        #region Construction
        public Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock(Mpc4g2DualChannel dualChannel)
            : base(dualChannel)
        {
            // Runs after the base constructor finishes, so this SIL section is what Protection
            // holds once construction ends. The section's constructor requires the owning SIL
            // block, so this block passes itself.
            Protection = new Mpc4g2SilDualDifferentialExpansionCollarProcessingBlockProtectionSection(this);
        }

        /// <summary>
        /// Unlike the dual-channel constructor, this one creates no SIL protection section. It is
        /// the path the factory in PersistanceDefinition takes.
        /// </summary>
        public Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock(Guid id)
            : base(id)
        {
        }
        #endregion

        #region Overrides
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only when the SIL device type is among the arguments; an empty call
            // returns false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
        #endregion
    }
}
