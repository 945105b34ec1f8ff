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
    /// Describes a single taper differential expansion dual channels processing block protection section.
    /// </summary>
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection : Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection
    {
        #region Public Properties

        #region Public Properties - Persistance

        /// <summary>
        /// The definitions to use to persist the current configurable object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection> PersistanceDefinition;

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
        /// The property list is empty, so the inherited definition passed as the last argument
        /// supplies every persisted value.
        /// </summary>
        static Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection()
        {
            var objects = new IPropertyDefinition<Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection>[] {
            };

            // The key string identifies stored data for this section. The lambda can reach the
            // private Guid constructor because it sits inside the class, and this is the only path
            // that creates an instance from an ID.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection>("ch.AlraBex.Lantaria.Vm600.Mpc4g2.DifferentialExpansionSingleTaperProcessingBlockProtectionSection.Definition", objects, id => new Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection(id),
                                                                                                                                        Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
        }

        /// <summary>
        /// Initializes a default and unidentified <see cref="Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection" />.
        /// </summary>
        /// <param name="processingBlock">The processing block.</param>
        internal Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection(Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock processingBlock) : base(processingBlock)
        {
        }

        /// <summary>
        /// Initializes a identified <see cref="Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection" />.
        /// </summary>
        /// <param name="id">The ID.</param>
        Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection(Guid id) : base(id)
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
            // only the Sil device type is recognised.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion Public Methods - Base class implementation

        #endregion Public Methods
    }
}
