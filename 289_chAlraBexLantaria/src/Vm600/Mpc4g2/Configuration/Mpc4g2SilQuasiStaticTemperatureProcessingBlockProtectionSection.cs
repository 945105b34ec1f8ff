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
    /// Represents a quasi static temperature protection for MPC4 with SIL
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection : Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection
    {
        #region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection"/> class.
        /// </summary>
        public Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
            
        }

        /// <summary>
        /// Determines whether this instance is involved in device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only when the SIL card's device type is passed, so this section is
            // never reported for the plain Mpc4g2 card. No arguments gives false, and a null array
            // throws ArgumentNullException from the List constructor.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion constructors

        #region constructors

        /// <summary>
        /// Initializes the <see cref="Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection"/> class.
        /// </summary>
        static Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection()
        {
            // The key string identifies this section type in persisted data and must stay stable.
            // No properties are added, so the stored layout is exactly the base section's
            // definition. Loading goes through the Guid constructor, which only forwards the id to
            // the base class.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection>("Vm600.Mpc4g2Sil_QuasiStaticTemperatureProcessingBlockProtectionSection",
				new IPropertyDefinition<Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection>[]{},
				id => new Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection(id),
				Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);
        }

        #endregion constructors
    }
}
