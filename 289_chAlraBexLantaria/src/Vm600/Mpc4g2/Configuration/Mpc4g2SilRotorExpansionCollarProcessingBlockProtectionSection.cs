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
    /// Represents a rotor expansion collar section for MPC4 with SIL
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection : Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection
    {
        #region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection"/> class.
        /// </summary>
        public Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        protected Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
            
        }

        /// <summary>
        /// Determines whether this instance is involved in device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only for calls that include the SIL card's device type. An empty call
            // gives false, and a null array throws ArgumentNullException from the List
            // constructor.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion constructors

        #region constructors

        /// <summary>
        /// Initializes the <see cref="Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection"/> class.
        /// </summary>
        static Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection()
        {
            // The factory lambda can call the protected Guid constructor because it is written
            // inside this class. The key string must stay stable for stored data. No properties
            // are added to the base section definition.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection>("Vm600.Mpc4g2Sil_RotorExpansionCollarProcessingBlockProtectionSection",
				new IPropertyDefinition<Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection>[]{},
				id => new Mpc4g2SilRotorExpansionCollarProcessingBlockProtectionSection(id),
				Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        }

        #endregion constructors
    }
}
