/*
 * Gives the Mpc4g2 standard device type its own kind of collar axial-position processing block. A
 * single static persistence definition, built once and chained to the base class definition, is
 * what every instance reports through ElementDefinition. The parameterless constructor is for new
 * blocks and installs a fresh standard protection section. The Guid constructor is what the
 * definition's factory calls, and it installs no section. Device filtering accepts the block only
 * when the standard device type is among the types it is asked about.
 */
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionCollar
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "ShaftAxialPositionCollarProcessingBlock_Name")]
    public class Mpc4g2StandardShaftAxialPositionCollarProcessingBlock : Mpc4g2ShaftAxialPositionCollarProcessingBlock
    {
        #region - - - - - - Properties - - - - - -
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion - - Properties - -

        #region - - - - - - Static definition - - - - - -

        /// <summary>
        /// Shared by all instances and assigned once in the static constructor, which the runtime
        /// runs before the first instance is created or this field is first read.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock> PersistanceDefinition;

        #region - - static initialization - -
        static Mpc4g2StandardShaftAxialPositionCollarProcessingBlock()
        {
            // The key string is the base class name rather than this class's name. The empty array
            // adds no properties of its own. The last argument links this definition to the base
            // class definition.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>("Mpc4g2ShaftAxialPositionCollarProcessingBlock", (new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>[]
            { }
            ), id => new Mpc4g2StandardShaftAxialPositionCollarProcessingBlock(id), Mpc4g2ShaftAxialPositionCollarProcessingBlock.PersistanceDefinition);
        }
        #endregion - - - static initialization - - -

        #endregion - - - - - - Static definition - - - - - -

        #region - - - - - - Constructor - - - - - -
        public Mpc4g2StandardShaftAxialPositionCollarProcessingBlock()
            : base()
        {
            // Only new blocks get a section here; blocks built through the Guid constructor are
            // left without one.
            Protection = new Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection();
        }

        public Mpc4g2StandardShaftAxialPositionCollarProcessingBlock(Guid id)
            : base(id)
        {
        }
        #endregion - - Constructor - -

        #region - - - - - - Methods - - - - - -

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The params array is copied into a list and tested with default equality, so a call
            // with no arguments returns false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion - - - Methods - - -
    }
}
