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
    /// Describes the protection section of a differential expansion dual channels processing block
    /// </summary>
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection : Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection
    {
        #region Public Properties

        #region Public Properties - Persistance

        /// <summary>
        /// The definitions to use to persist the current configurable object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection> PersistanceDefinition;

        /// <inheritdoc />
        /// <seealso cref="P:ch.AlraBex.Lantaria.Persistance.Definitions.IConfigurable.ElementDefinition" />
        public override IElementDefinition ElementDefinition
        {
            // Returns the Sil definition so this section persists as the Sil type.
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion Public Properties - Persistance

        #endregion Public Properties

        #region Construction and Initialization

        /// <summary>
        /// The property list is empty, so all persisted values come from the inherited definition
        /// given as the last argument.
        /// </summary>
        static Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection()
        {
            var objects = new IPropertyDefinition<Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection>[] {
            };

            // The key string identifies stored data for this section and carries no "Sil" segment.
            // The factory lambda rebuilds instances through the Guid constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection>("ch.AlraBex.Lantaria.Vm600.Mpc4g2.DifferentialHousingExpansionProcessingBlockProtectionSection.Definition", objects, id => new Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection(id),
                                                                                                                                           Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection.PersistanceDefinition);
        }

        /// <summary>
        /// Initializes a default <see cref="Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection" />.
        /// </summary>
        public Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection" /> class.
        /// </summary>
        /// <param name="id">The ID of the current <see cref="Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection">processing block</see>.</param>
        public Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection(Guid id) : base(id)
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
            // An empty device list gives false, a null one throws from the List constructor, and
            // only the Sil device type matches.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion Public Methods - Base class implementation

        #endregion Public Methods
    }
}
