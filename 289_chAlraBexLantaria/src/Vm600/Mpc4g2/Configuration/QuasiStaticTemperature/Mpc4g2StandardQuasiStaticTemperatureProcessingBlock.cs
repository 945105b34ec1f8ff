/*
 * Defines the standard-device variant of the quasi-static temperature processing block. It
 * registers a persistence definition that adds no properties and is chained to the parent block's
 * definition, and it returns that definition as its element definition. It reports involvement
 * only for the standard device type. The parameterless constructor attaches a matching standard
 * protection section, and the Guid constructor is the one the definition's factory uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticTemperature
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.QuasiStaticTemperatureProcessingBlock_Name))]
    public class Mpc4g2StandardQuasiStaticTemperatureProcessingBlock : Mpc4g2QuasiStaticTemperatureProcessingBlock
    {
        /// <summary>
        /// No properties are declared at this level. The lambda rebuilds an instance from an id
        /// through the Guid constructor, and the last argument links this definition to the parent
        /// block's definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>(
                "Mpc4g2StandardQuasiStaticTemperatureProcessingBlock",
                new IPropertyDefinition<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>[] { },
                (id) => new Mpc4g2StandardQuasiStaticTemperatureProcessingBlock(id), Mpc4g2QuasiStaticTemperatureProcessingBlock.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public Mpc4g2StandardQuasiStaticTemperatureProcessingBlock()
            : base()
        {
            // This runs after base() has finished, so Protection ends up holding the standard
            // section, whose device check agrees with this block's.
            Protection = new Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Used by the factory lambda above, and it assigns no Protection of its own.
        /// </summary>
        public Mpc4g2StandardQuasiStaticTemperatureProcessingBlock(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Copies the params array into a list and checks it with Contains. A call with no
            // arguments returns false, and a null array makes the List constructor throw
            // ArgumentNullException. For example, passing the standard type plus one other type
            // returns true.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }



}
