/*
 * Defines the standard-device rotor position collar processing block. It follows the same pattern
 * as the other standard collar blocks: a property-less persistence definition chained to the
 * parent block's definition, an element definition that returns it, and a device check for the
 * standard type. The parameterless constructor installs the matching standard protection section,
 * and the Guid constructor serves the definition's factory without installing one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorPositionCollar
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.RotorPositionCollarProcessingBlock_Name))]
    public class Mpc4g2StandardRotorPositionCollarProcessingBlock : Mpc4g2RotorPositionCollarProcessingBlock
    {
        /// <summary>
        /// Adds no properties. The lambda creates blocks from stored ids, and the last argument
        /// links the parent block's definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardRotorPositionCollarProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardRotorPositionCollarProcessingBlock>(
                "Mpc4g2StandardRotorPositionCollarProcessingBlock",
                new IPropertyDefinition<Mpc4g2StandardRotorPositionCollarProcessingBlock>[] { },
                (id) => new Mpc4g2StandardRotorPositionCollarProcessingBlock(id), Mpc4g2RotorPositionCollarProcessingBlock.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            // Reports this class's static definition instead of the parent's.
            get { return PersistanceDefinition; }
        }

        public Mpc4g2StandardRotorPositionCollarProcessingBlock()
            : base()
        {
            // Assigned after the base constructor has run, so this standard section replaces
            // anything the base may have set.
            Protection = new Mpc4g2StandardRotorPositionCollarProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Leaves Protection to whatever base(id) sets.
        /// </summary>
        public Mpc4g2StandardRotorPositionCollarProcessingBlock(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // A list copy of the arguments is searched for the standard device type. For example,
            // (standard) gives true and () gives false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }



}
