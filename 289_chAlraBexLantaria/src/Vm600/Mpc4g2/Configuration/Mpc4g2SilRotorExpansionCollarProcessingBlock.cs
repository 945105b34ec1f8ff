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
    /// Represents a rotor expansion collar processing block for MPC4 with built in second layer of constraint slots
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.RotorExpansionCollarProcessingBlock_Name))]
    public class Mpc4g2SilRotorExpansionCollarProcessingBlock : Mpc4g2RotorExpansionCollarProcessingBlock
    {
        #region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilRotorExpansionCollarProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorExpansionCollarProcessingBlock"/> class.
        /// </summary>
        public Mpc4g2SilRotorExpansionCollarProcessingBlock()
        {
            // Only the parameterless constructor replaces the base protection with the SIL rotor
            // expansion collar section. The Guid constructor, used by the persistence factory,
            // leaves Protection to the base class and to loading.
            Protection = new Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorExpansionCollarProcessingBlock"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public Mpc4g2SilRotorExpansionCollarProcessingBlock(Guid id)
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
            // True only when the SIL card's device type is passed, so the block does not count as
            // part of the plain Mpc4g2 card. An empty call gives false, and a null array throws
            // ArgumentNullException.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion public methods

        #region constructors

        /// <summary>
        /// Initializes the <see cref="Mpc4g2SilRotorExpansionCollarProcessingBlock"/> class.
        /// </summary>
        static Mpc4g2SilRotorExpansionCollarProcessingBlock()
        {
            // The key string identifies this block in persisted data and must stay unique and
            // unchanged. The empty property list means the block persists only what the base
            // collar definition defines. The factory rebuilds instances through the Guid
            // constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilRotorExpansionCollarProcessingBlock>("Vm600.Mpc4g2Sil_RotorExpansionCollarProcessingBlock",
				new IPropertyDefinition<Mpc4g2SilRotorExpansionCollarProcessingBlock>[]{},
				id => new Mpc4g2SilRotorExpansionCollarProcessingBlock(id),
				Mpc4g2RotorExpansionCollarProcessingBlock.PersistanceDefinition);
        }

        #endregion constructors
    }
}
