using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    /// <summary>
    /// Describes the protection section of a differential expansion dual channels processing block for pendulum configuration
    /// </summary>
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection : Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection
    {
        #region Public Properties

        #region Public Properties - Persistance

        /// <summary>
        /// The definitions to use to persist the current configurable object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection> PersistanceDefinition;

        /// <inheritdoc />
        /// <seealso cref="P:ch.AlraBex.Lantaria.Persistance.Definitions.IConfigurable.ElementDefinition" />
        public override IElementDefinition ElementDefinition
        {
            // Returns the Sil definition so this section persists as the Sil type and not as its
            // base.
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion Public Properties - Persistance

        #endregion Public Properties

        #region Construction and Initialization

        /// <summary>
        /// The property list is empty, so this section stores nothing beyond what the inherited
        /// definition passed as the last argument already covers.
        /// </summary>
        static Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection()
        {
            var objects = new IPropertyDefinition<Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection>[] {
            };

            // The key string identifies this definition in stored configurations. Unlike the
            // block's key it carries no "Sil" segment, so edit it with care. The factory lambda
            // rebuilds instances through the Guid constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection>("ch.AlraBex.Lantaria.Vm600.Mpc4g2.DifferentialExpansionPendulumProcessingBlockProtectionSection.Definition", objects, id => new Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection(id),
                                                                                                                                             Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition);
        }

        /// <summary>
        /// Initializes a default <see cref="Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection" />.
        /// </summary>
        public Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection" /> class.
        /// </summary>
        /// <param name="id">The ID of the current <see cref="Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection">processing block</see>.</param>
        public Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection(Guid id) : base(id)
        {
        }

        #endregion Construction and Initialization

        #region Public Methods

        #region Public Methods - Base class implementation

        /// <summary>
        /// Indicates whether this configurable object is involved in a particular set of LANTARIA devices, using array params.
        /// </summary>
        /// <param name="devices">The devices that we want to test for involvement. Can be single or multiple devices.</param>
        /// <returns>
        /// <c>true</c> if this configurable object is involved in one of the <paramref name="devices">specified devices</paramref>; otherwise <c>false</c>.
        /// </returns>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // An empty device list gives false and a null one throws from the List constructor.
            // Only the Sil device type counts as involved.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion Public Methods - Base class implementation

        #endregion Public Methods
    }
}
