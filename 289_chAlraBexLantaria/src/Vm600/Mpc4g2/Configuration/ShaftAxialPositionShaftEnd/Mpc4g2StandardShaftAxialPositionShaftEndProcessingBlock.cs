/*
 * Gives the Mpc4g2 standard device type its own kind of shaft-end axial-position processing block.
 * Every instance shares one static persistence definition, which passes the base class definition
 * as its last argument, and ElementDefinition returns it. New blocks made with the parameterless
 * constructor receive a standard protection section. Blocks created from a Guid, which is how the
 * definition's factory builds them, get none here. The block reports itself as involved only for
 * the standard device type.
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

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionShaftEnd
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "ShaftAxialPositionShaftEndProcessingBlock_Name")]
    public class Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock : Mpc4g2ShaftAxialPositionShaftEndProcessingBlock
    {
        #region - - - - - - Properties - - - - - -
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion - - Properties - -

        #region - - - - - - Static definition - - - - - -

        /// <summary>
        /// Assigned once by the static constructor, which runs before any instance exists or the
        /// field is read, so ElementDefinition always returns this one object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock> PersistanceDefinition;

        #region - - static initialization - -
        static Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock()
        {
            // The stored name matches the base class name, the empty array defines no extra
            // properties, and the factory lambda uses the Guid constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>("Mpc4g2ShaftAxialPositionShaftEndProcessingBlock", (new IPropertyDefinition<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>[]
            { }
            ), id => new Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock(id), Mpc4g2ShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);
        }
        #endregion - - - static initialization - - -

        #endregion - - - - - - Static definition - - - - - -

        #region - - - - - - Constructor - - - - - -
        public Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock()
            : base()
        {
            // Protection is declared in the base class; only the parameterless path fills it.
            Protection = new Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection();
        }

        public Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock(Guid id)
            : base(id)
        {
        }
        #endregion - - Constructor - -

        #region - - - - - - Methods - - - - - -

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only if one of the given types equals the standard device type; an empty
            // argument list yields false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion - - - Methods - - -
    }
}
