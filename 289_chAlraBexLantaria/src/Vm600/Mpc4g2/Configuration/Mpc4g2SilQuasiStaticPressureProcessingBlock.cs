using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    /// <summary>
    /// Represents a quasi static pressure processing block for MPC4 with built in second layer of constraint slots
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.QuasiStaticPressureProcessingBlock_Name))]
    public class Mpc4g2SilQuasiStaticPressureProcessingBlock : Mpc4g2QuasiStaticPressureProcessingBlock
    {
        #region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilQuasiStaticPressureProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilQuasiStaticPressureProcessingBlock"/> class.
        /// </summary>
        public Mpc4g2SilQuasiStaticPressureProcessingBlock()
        {
            // Only the parameterless constructor installs the SIL pressure protection section. The
            // Guid constructor, used when loading, creates no section here, so a loaded block gets
            // its Protection from the base class and from persisted data.
            Protection = new Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilQuasiStaticPressureProcessingBlock"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public Mpc4g2SilQuasiStaticPressureProcessingBlock(Guid id)
            : base(id)
        {
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Determines whether this instance is involved in device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only if the SIL card's device type is among the arguments. An empty call
            // returns false, and a null array throws ArgumentNullException when the List is built.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion public methods

        #region constructors

        /// <summary>
        /// Initializes the <see cref="Mpc4g2SilQuasiStaticPressureProcessingBlock"/> class.
        /// </summary>
        static Mpc4g2SilQuasiStaticPressureProcessingBlock()
        {
            // The key string is this block's persisted type key and must not change or collide
            // with another definition. With no properties of its own, the block persists exactly
            // what the base pressure definition does. The factory uses the Guid constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilQuasiStaticPressureProcessingBlock>("Vm600.Mpc4g2Sil_QuasiStaticPressureProcessingBlock",
				new IPropertyDefinition<Mpc4g2SilQuasiStaticPressureProcessingBlock>[]{},
				id => new Mpc4g2SilQuasiStaticPressureProcessingBlock(id),
				Mpc4g2QuasiStaticPressureProcessingBlock.PersistanceDefinition);
        }

        #endregion constructors
    }
}
