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
	///     Represents a rotor expansion single taper processing block protection section for MPC4 with SIL
	/// </summary>
	[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
	public class Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection : Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection
	{
		#region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection"/> class.
        /// </summary>
        /// <param name="processingBlock">The processing block.</param>
        internal Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection(Mpc4g2SilRotorExpansionSingleTaperProcessingBlock processingBlock)
            : base(processingBlock)
		{
		}
        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        private Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
            
        }

        /// <summary>
        /// Determines whether this instance is involved in device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Restricts the section to the SIL card: true only if its device type is among the
            // arguments. An empty call gives false, and a null array throws ArgumentNullException
            // from the List constructor.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

		#endregion constructors

        #region constructors

        /// <summary>
        /// Initializes the <see cref="Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection"/> class.
        /// </summary>
		static Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection()
        {
            // The lambda can reach the private Guid constructor only because it is declared in
            // this class. That is the sole way to recreate the section from an id outside the
            // owning block's internal constructor. The key string must stay stable, and no
            // properties are added to the base definition.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection>("Vm600.Mpc4g2Sil_RotorExpansionSingleTaperProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection>[]{},
                id => new Mpc4g2SilRotorExpansionSingleTaperProcessingBlockProtectionSection(id),
				Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
		}

        #endregion constructors
    }
}
