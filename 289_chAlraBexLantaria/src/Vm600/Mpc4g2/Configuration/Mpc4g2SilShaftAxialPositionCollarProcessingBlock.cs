/*
 * Adds an Mpc4g2Sil variant of the shaft axial position collar processing block. It reuses its
 * base class's behaviour, gives itself its own persisted element definition, and reports itself as
 * involved only when the Mpc4g2Sil device type is among those asked about. A block built with the
 * parameterless constructor starts with the matching Sil protection section.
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
    [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "ShaftAxialPositionCollarProcessingBlock_Name")]
    public class Mpc4g2SilShaftAxialPositionCollarProcessingBlock : Mpc4g2ShaftAxialPositionCollarProcessingBlock
    {
        /// <summary>
        /// The property array is empty, so this definition adds no properties of its own. The
        /// factory lambda rebuilds stored blocks through the Guid constructor, and the base class's
        /// definition is passed last.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilShaftAxialPositionCollarProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SilShaftAxialPositionCollarProcessingBlock>(
                "Mpc4g2SilShaftAxialPositionCollarProcessingBlock",
                new IPropertyDefinition<Mpc4g2SilShaftAxialPositionCollarProcessingBlock>[] {},
                (id) => new Mpc4g2SilShaftAxialPositionCollarProcessingBlock(id),
                Mpc4g2ShaftAxialPositionCollarProcessingBlock.PersistanceDefinition);

	    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
	    {
	         get { return PersistanceDefinition; }
	    }
       
        public Mpc4g2SilShaftAxialPositionCollarProcessingBlock()
        {
            // Only this constructor assigns a protection section. The Guid constructor, which the
            // factory above calls, assigns none here.
            Protection = new Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection();
        }
        
        public Mpc4g2SilShaftAxialPositionCollarProcessingBlock(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
        {
            return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    } 
}
