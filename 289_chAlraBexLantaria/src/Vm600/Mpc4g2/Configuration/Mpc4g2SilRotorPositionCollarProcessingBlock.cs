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
    /// Represents a rotor position collar processing block for MPC4 with built in second layer of constraint slots
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.RotorPositionCollarProcessingBlock_Name))]
    public class Mpc4g2SilRotorPositionCollarProcessingBlock : Mpc4g2RotorPositionCollarProcessingBlock
    {
        #region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilRotorPositionCollarProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorPositionCollarProcessingBlock"/> class.
        /// </summary>
        public Mpc4g2SilRotorPositionCollarProcessingBlock()
        {
            // Only the parameterless constructor installs the SIL rotor position collar section.
            // The Guid constructor used for loading leaves Protection to the base class and to
            // persisted data.
            Protection = new Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorPositionCollarProcessingBlock"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public Mpc4g2SilRotorPositionCollarProcessingBlock(Guid id)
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
            // True only when the SIL card's device type is passed, so the block is never reported
            // for the plain Mpc4g2 card. An empty call gives false, and a null array throws
            // ArgumentNullException.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion public methods

        #region constructors

        /// <summary>
        /// Initializes the <see cref="Mpc4g2SilRotorPositionCollarProcessingBlock"/> class.
        /// </summary>
        static Mpc4g2SilRotorPositionCollarProcessingBlock()
        {
            // The key string identifies this block type in persisted data and must stay unique and
            // unchanged. The empty property array keeps the stored layout equal to the base collar
            // definition. The factory uses the Guid constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilRotorPositionCollarProcessingBlock>("Vm600.Mpc4g2Sil_RotorPositionCollarProcessingBlock",
				new IPropertyDefinition<Mpc4g2SilRotorPositionCollarProcessingBlock>[]{},
				id => new Mpc4g2SilRotorPositionCollarProcessingBlock(id),
				Mpc4g2RotorPositionCollarProcessingBlock.PersistanceDefinition);
        }

        #endregion constructors
    }
}
