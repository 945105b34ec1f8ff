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
    /// Represents a quasi static temperature processing block for MPC4 with built in second layer of constraint slots
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.QuasiStaticTemperatureProcessingBlock_Name))]
    public class Mpc4g2SilQuasiStaticTemperatureProcessingBlock : Mpc4g2QuasiStaticTemperatureProcessingBlock
    {
        #region properties

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public new static readonly PersistedElementDefinition<Mpc4g2SilQuasiStaticTemperatureProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>The persistance definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilQuasiStaticTemperatureProcessingBlock"/> class.
        /// </summary>
        public Mpc4g2SilQuasiStaticTemperatureProcessingBlock()
        {
            // Only this parameterless constructor replaces the base protection section with the
            // SIL-specific one. The Guid constructor below, which the persistence factory uses,
            // does not create a section here and leaves Protection to the base class and to
            // loading.
            Protection = new Mpc4g2SilQuasiStaticTemperatureProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilQuasiStaticTemperatureProcessingBlock"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public Mpc4g2SilQuasiStaticTemperatureProcessingBlock(Guid id)
            : base(id)
        {
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Determines whether this instance is involved in device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only when the SIL card's device type is among the arguments. Base
            // Mpc4g2 device types alone give false, an empty call gives false, and a null array
            // makes the List constructor throw ArgumentNullException.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion public methods

        #region constructors

        /// <summary>
        /// Initializes the <see cref="Mpc4g2SilQuasiStaticTemperatureProcessingBlock"/> class.
        /// </summary>
        static Mpc4g2SilQuasiStaticTemperatureProcessingBlock()
        {
            // The string is the key this type is persisted under, so it must stay unique among
            // definitions and unchanged for existing data. The empty property array adds nothing,
            // so every persisted property comes from the base definition passed last. The factory
            // rebuilds instances through the Guid constructor, so the parameterless constructor
            // never runs on load.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilQuasiStaticTemperatureProcessingBlock>("Vm600.Mpc4g2Sil_QuasiStaticTemperatureProcessingBlock",
				new IPropertyDefinition<Mpc4g2SilQuasiStaticTemperatureProcessingBlock>[]{},
				id => new Mpc4g2SilQuasiStaticTemperatureProcessingBlock(id),
				Mpc4g2QuasiStaticTemperatureProcessingBlock.PersistanceDefinition);
        }

        #endregion constructors
    }
}
