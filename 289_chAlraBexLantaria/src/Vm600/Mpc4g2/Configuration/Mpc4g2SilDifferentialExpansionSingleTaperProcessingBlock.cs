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
    /// Describes a single taper differential expansion dual channels processing block on the Mpc4g2Sil.
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DifferentialExpansionSingleTaperProcessingBlock_Name")]
    public class Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock : Mpc4g2DifferentialExpansionSingleTaperProcessingBlock
    {
        #region Public Properties

        #region Public Properties - Persistance

        /// <summary>
        /// The definitions to use to persist the current configurable object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock> PersistanceDefinition;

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

        /// <summary>
        /// Gets the <see cref="Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection">protection section</see>.
        /// </summary>
        /// <value>Always <c>null</c> on a standard configuration type.</value>
        public Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection Protection
        {
            // Reads the section stored under the inherited ProtectionObjectName slot, typed as the
            // Sil section. If that slot holds a section of another type, the read goes through
            // GetValue, whose handling of the mismatch is not shown here.
            get { return GetValue<Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection>(ProtectionObjectName); }
            // The setter is private, so only this class's constructor can replace the section.
            private set
            {
                SetValue(value, ProtectionObjectName);
            }
        }

        #endregion Public Properties

        #region Construction and Initialization

        /// <summary>
        /// Builds the definition once per type. The empty property list means all stored values
        /// come from the inherited definition given as the last argument.
        /// </summary>
        static Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock()
        {
            var objects = new IPropertyDefinition<Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock>[] {
            };

            // The key string identifies stored data for this type. The factory lambda uses the
            // Guid constructor, which creates no protection section.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock>("ch.AlraBex.Lantaria.Vm600.Mpc4g2Sil.DifferentialExpansionSingleTaperProcessingBlock.Definition", objects, id => new Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock(id),
                                                                                                                              Mpc4g2DifferentialExpansionSingleTaperProcessingBlock.PersistanceDefinition);
        }

        /// <summary>
        /// Initializes a identified <see cref="Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock" />.
        /// </summary>
        /// <param name="dualChannel">The dual channel.</param>
        public Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock(Mpc4g2DualChannel dualChannel) : base(dualChannel)
        {
            // Passes this block to the section so it is built against its owning block. The Guid
            // constructor skips this step, and the section is then left for persistence to
            // restore.
            Protection = new Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlockProtectionSection(this);
        }

        /// <summary>
        /// Initializes a identified <see cref="Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock" />.
        /// </summary>
        /// <param name="id">The ID.</param>
        public Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock(Guid id) : base(id)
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
            // Copies the devices into a list for Contains. An empty array gives false, a null one
            // throws, and only the Sil device type matches.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion Public Methods - Base class implementation

        #endregion Public Methods
    }
}
