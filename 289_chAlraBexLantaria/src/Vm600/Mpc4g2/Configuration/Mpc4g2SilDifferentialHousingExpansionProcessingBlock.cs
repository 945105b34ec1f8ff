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
    /// Describes a differential expansion dual channels processing block on the Mpc4g2Sil.
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DifferentialHousingExpansionProcessingBlock_Name")]
    public class Mpc4g2SilDifferentialHousingExpansionProcessingBlock : Mpc4g2DifferentialHousingExpansionProcessingBlock
    {
        #region Public Properties

        #region Public Properties - Persistance

        /// <summary>
        /// The definitions to use to persist the current configurable object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDifferentialHousingExpansionProcessingBlock> PersistanceDefinition;

        /// <inheritdoc />
        /// <seealso cref="P:ch.AlraBex.Lantaria.Persistance.Definitions.IConfigurable.ElementDefinition" />
        public override IElementDefinition ElementDefinition
        {
            // Returns the Sil definition so this block persists as the Sil type.
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion Public Properties - Persistance

        #endregion Public Properties

        #region Construction and Initialization

        /// <summary>
        /// The empty property list means this type stores nothing beyond the inherited definition
        /// passed as the last argument.
        /// </summary>
        static Mpc4g2SilDifferentialHousingExpansionProcessingBlock()
        {
            var objects = new IPropertyDefinition<Mpc4g2SilDifferentialHousingExpansionProcessingBlock>[] {
            };

            // The key string identifies stored data for this type. The factory lambda goes through
            // the Guid constructor, so loaded instances get their protection section from
            // persistence, not from here.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialHousingExpansionProcessingBlock>("ch.AlraBex.Lantaria.Vm600.Mpc4g2Sil.DifferentialHousingExpansionProcessingBlock.Definition", objects, id => new Mpc4g2SilDifferentialHousingExpansionProcessingBlock(id),
                                                                                                                         Mpc4g2DifferentialHousingExpansionProcessingBlock.PersistanceDefinition);
        }

        /// <summary>
        /// Initializes a default <see cref="Mpc4g2SilDifferentialHousingExpansionProcessingBlock" />.
        /// </summary>
        public Mpc4g2SilDifferentialHousingExpansionProcessingBlock()
        {
            // Only the default constructor creates the Sil protection section. Instances created
            // from an ID start without one.
            Protection = new Mpc4g2SilDifferentialHousingExpansionProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilDifferentialHousingExpansionProcessingBlock" /> class.
        /// </summary>
        /// <param name="id">The ID of the current <see cref="Mpc4g2SilDifferentialHousingExpansionProcessingBlock">processing block</see>.</param>
        public Mpc4g2SilDifferentialHousingExpansionProcessingBlock(Guid id) : base(id)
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
            // An empty device list yields false and a null one throws. Only the Sil device type
            // counts.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion Public Methods - Base class implementation

        #endregion Public Methods
    }
}
