/*
 * Adds an Mpc4g2Sil variant of the shaft axial position shaft-end processing block. It keeps its
 * base class's behaviour but has its own persisted element definition and answers
 * IsInvolvedInDevice only for the Mpc4g2Sil device type. A new block made with the parameterless
 * constructor starts with the Sil shaft-end protection section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "ShaftAxialPositionShaftEndProcessingBlock_Name")]
    public class Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock : Mpc4g2ShaftAxialPositionShaftEndProcessingBlock
    {
        /// <summary>
        /// This definition declares no properties of its own. Its factory lambda recreates
        /// instances through the Guid constructor, and the base block's definition is passed as the
        /// last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock>(
                "Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock",
                new IPropertyDefinition<Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock>[] {},
                (id) => new Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock(id),
                Mpc4g2ShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);

	    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
	    {
	         get { return PersistanceDefinition; }
	    }
       
        public Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock()
        {
            // Only this constructor puts a protection section in place. The Guid constructor,
            // which the factory calls, sets none here.
            Protection = new Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection();
        }
        
        public Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
        {
            return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    } 
}
