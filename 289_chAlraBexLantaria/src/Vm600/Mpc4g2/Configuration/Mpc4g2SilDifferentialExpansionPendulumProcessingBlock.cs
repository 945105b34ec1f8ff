using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    /// <summary>
    /// Describes a pendulum expansion dual channels processing block on the Mpc4g2Sil.
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DifferentialExpansionPendulumProcessingBlock_Name")]
    public class Mpc4g2SilDifferentialExpansionPendulumProcessingBlock : Mpc4g2DifferentialExpansionPendulumProcessingBlock
    {
        #region Public Properties

        #region Public Properties - Persistance

        /// <summary>
        /// The definitions to use to persist the current configurable object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDifferentialExpansionPendulumProcessingBlock> PersistanceDefinition;

        /// <inheritdoc />
        /// <seealso cref="P:ch.AlraBex.Lantaria.Persistance.Definitions.IConfigurable.ElementDefinition" />
        public override IElementDefinition ElementDefinition
        {
            // Returns the Sil definition rather than the inherited one, so this block is written
            // and read back as the Sil type.
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion Public Properties - Persistance

        #endregion Public Properties

        #region Construction and Initialization

        /// <summary>
        /// Builds the persistence definition once per type. The property list is empty, so this
        /// type adds no persisted values of its own and relies on the inherited definition passed
        /// as the last argument for everything it stores.
        /// </summary>
        static Mpc4g2SilDifferentialExpansionPendulumProcessingBlock()
        {
            var objects = new IPropertyDefinition<Mpc4g2SilDifferentialExpansionPendulumProcessingBlock>[] {
            };

            // The key string identifies this definition in stored configurations, so changing it
            // affects which stored data is matched to this type. The factory lambda uses the Guid
            // constructor, so loaded instances get no default protection section from this class.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialExpansionPendulumProcessingBlock>("ch.AlraBex.Lantaria.Vm600.Mpc4g2Sil.DifferentialExpansionPendulumProcessingBlock.Definition", objects, id => new Mpc4g2SilDifferentialExpansionPendulumProcessingBlock(id),
                                                                                                                           Mpc4g2DifferentialExpansionPendulumProcessingBlock.PersistanceDefinition);
        }

        /// <summary>
        /// Initializes a default <see cref="Mpc4g2SilDifferentialExpansionPendulumProcessingBlock" />.
        /// </summary>
        public Mpc4g2SilDifferentialExpansionPendulumProcessingBlock()
        {
            // Only the default constructor creates a Sil protection section. The Guid constructor
            // leaves it to persistence to restore the section.
            Protection = new Mpc4g2SilDifferentialExpansionPendulumProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilDifferentialExpansionPendulumProcessingBlock" /> class.
        /// </summary>
        /// <param name="id">The ID of the current <see cref="Mpc4g2SilDifferentialExpansionPendulumProcessingBlock">processing block</see>.</param>
        public Mpc4g2SilDifferentialExpansionPendulumProcessingBlock(Guid id) : base(id)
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
            // Copies the array into a list only to call Contains. An empty array yields false, and
            // a null array makes the List constructor throw. Only the Sil device type matches, so
            // the non-Sil card type is never reported as involved.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion Public Methods - Base class implementation

        #endregion Public Methods
    }
}
