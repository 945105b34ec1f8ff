/*
 * Defines the SIL-device variant of the position processing block, reusing the base block's
 * persisted properties under its own persistence identity. New blocks are given a SIL position
 * protection section, while blocks rebuilt by the persistence factory through the internal id
 * constructor get none assigned here. Involvement is reported only for the SIL device type.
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
	[LocalizedDisplayName(typeof (Localization.Packages.Vm600.ProcessingBlocks), "PositionProcessingBlock_Name")]
    public class Mpc4g2SilPositionProcessingBlock : Mpc4g2PositionProcessingBlock
    {	
		public static readonly PersistedElementDefinition<Mpc4g2SilPositionProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilPositionProcessingBlock>("{EB6E9469-9BCB-408f-8F60-F6052525DE1A}", (new IPropertyDefinition<Mpc4g2SilPositionProcessingBlock>[0]), id => new Mpc4g2SilPositionProcessingBlock(id), Mpc4g2PositionProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2SilPositionProcessingBlock()
		{
			Protection = new Mpc4g2SilPositionProcessingBlockProtectionSection();
		}

		/// <summary>
		/// Internal, so code outside this assembly gets instances from the parameterless
		/// constructor or the persistence factory.
		/// </summary>
		internal Mpc4g2SilPositionProcessingBlock(Guid id) : base(id)
		{			
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
	}
}
