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
	///     Represents a rotor expansion single taper processing block
	/// </summary>
	[LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.RotorExpansionSingleTaperProcessingBlock_Name))]
	public class Mpc4g2SilRotorExpansionSingleTaperProcessingBlock : Mpc4g2RotorExpansionSingleTaperProcessingBlock
	{
		#region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilRotorExpansionSingleTaperProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion properties

        #region protection

        /// <summary>
        /// Gets the protection.
        /// </summary>
        /// <value>The protection.</value>
        public new Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection Protection
		{
			// This hides the base Protection with the SIL section type, stored under the same
			// "Protection" key. A stored value that is not this type may fail or yield null,
			// depending on GetValue.
			get { return GetValue<Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection>("Protection"); }
			// The private setter means only this class assigns the section, so callers cannot swap
			// in a non-SIL section.
			private set { SetValue(value, "Protection"); }
		}

        #endregion protection

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorExpansionSingleTaperProcessingBlock"/> class.
        /// </summary>
        /// <param name="dualChannel">The dual channel.</param>
        public Mpc4g2SilRotorExpansionSingleTaperProcessingBlock(Mpc4g2DualChannel dualChannel) : base(dualChannel)
		{
            // The section gets this block as its owner, so it must be built after the base
            // constructor has finished with dualChannel. The Guid constructor creates no section
            // and relies on loading.
            Protection = new Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection(this);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorExpansionSingleTaperProcessingBlock"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public Mpc4g2SilRotorExpansionSingleTaperProcessingBlock(Guid id)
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
            // True only when the SIL card's device type is passed. An empty call gives false, and
            // a null array throws ArgumentNullException.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion public methods

        #region constructors

        /// <summary>
        /// Initializes the <see cref="Mpc4g2SilRotorExpansionSingleTaperProcessingBlock"/> class.
        /// </summary>
        static Mpc4g2SilRotorExpansionSingleTaperProcessingBlock()
        {
            // The key string is the persisted type key for this block and must stay stable. No
            // properties are added, so persistence follows the base single taper definition.
            // Loading uses the Guid constructor, not the dualChannel one.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilRotorExpansionSingleTaperProcessingBlock>("Vm600.Mpc4g2Sil_RotorExpansionSingleTaperProcessingBlock",
                new IPropertyDefinition<Mpc4g2SilRotorExpansionSingleTaperProcessingBlock>[]{},
                id => new Mpc4g2SilRotorExpansionSingleTaperProcessingBlock(id),
				Mpc4g2RotorExpansionSingleTaperProcessingBlock.PersistanceDefinition);
        }

        #endregion constructors
    }
}
