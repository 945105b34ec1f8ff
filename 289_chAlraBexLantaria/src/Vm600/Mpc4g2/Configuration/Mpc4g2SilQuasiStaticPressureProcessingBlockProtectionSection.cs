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
    /// Represents a quasi static pressure protection for MPC4 with SIL
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection : Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection
    {
        #region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection"/> class.
        /// </summary>
        public Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
            
        }

        /// <summary>
        /// Determines whether this instance is involved in device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Limits this section to the SIL card: true only when its device type is passed, false
            // for an empty call. A null array throws ArgumentNullException from the List
            // constructor.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion constructors

        #region constructors

        /// <summary>
        /// Initializes the <see cref="Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection"/> class.
        /// </summary>
        static Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection()
        {
            // The string is the persisted key for this section type and must stay stable for
            // existing data. No properties are added beyond the base pressure section definition.
            // Instances are recreated through the Guid constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection>("Vm600.Mpc4g2Sil_QuasiStaticPressureProcessingBlockProtectionSection",
				new IPropertyDefinition<Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection>[]{},
				id => new Mpc4g2SilQuasiStaticPressureProcessingBlockProtectionSection(id),
				Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition);
        }

        #endregion constructors
    }
}
