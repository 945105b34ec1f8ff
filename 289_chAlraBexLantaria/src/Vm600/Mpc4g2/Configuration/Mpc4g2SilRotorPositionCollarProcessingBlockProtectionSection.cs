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
    /// Represents a rotor position collar section for MPC4 with SIL
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection : Mpc4g2RotorPositionCollarProcessingBlockProtectionSection
    {
        #region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection"/> class.
        /// </summary>
        public Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        protected Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection(Guid id)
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
        /// Initializes the <see cref="Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection"/> class.
        /// </summary>
        static Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection()
        {
            // The factory lambda may call the protected Guid constructor because it sits in this
            // class. The key string must stay stable for stored data, and the section adds no
            // properties to the base definition.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection>("Vm600.Mpc4g2Sil_RotorPositionCollarProcessingBlockProtectionSection",
				new IPropertyDefinition<Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection>[]{},
				id => new Mpc4g2SilRotorPositionCollarProcessingBlockProtectionSection(id),
				Mpc4g2RotorPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        }

        #endregion constructors
    }
}
