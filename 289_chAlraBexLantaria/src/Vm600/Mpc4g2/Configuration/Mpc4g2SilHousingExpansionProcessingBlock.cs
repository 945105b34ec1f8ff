/*
 * Defines the SIL-device variant of the housing expansion processing block, inheriting all
 * persisted data from the base block. A newly created block gets a SIL-specific protection
 * section, while the id constructor used for restoring does not assign one here. Involvement is
 * reported only for the SIL device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using GlobalProvider = ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
	[LocalizedDisplayName(typeof (Localization.Packages.Vm600.ProcessingBlocks), "HousingExpansionProcessingBlock_Name")]
    public class Mpc4g2SilHousingExpansionProcessingBlock : Mpc4g2HousingExpansionProcessingBlock
    {
		public static readonly PersistedElementDefinition<Mpc4g2SilHousingExpansionProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilHousingExpansionProcessingBlock>("{E29EA479-89DF-4c19-A840-38C7BD8BAC01}", (new IPropertyDefinition<Mpc4g2SilHousingExpansionProcessingBlock>[0]), id => new Mpc4g2SilHousingExpansionProcessingBlock(id), Mpc4g2HousingExpansionProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// The base parameterless constructor runs first, so this assignment overrides any
		/// protection section that constructor may set.
		/// </summary>
		public Mpc4g2SilHousingExpansionProcessingBlock()
        {
           Protection = new Mpc4g2SilHousingExpansionProcessingBlockProtectionSection();
        }

		public Mpc4g2SilHousingExpansionProcessingBlock(Guid id) : base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
    }
}
