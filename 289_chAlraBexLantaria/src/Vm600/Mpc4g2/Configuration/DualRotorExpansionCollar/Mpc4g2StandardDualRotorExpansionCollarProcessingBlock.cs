/*
 * Defines the Standard-device variant of the dual rotor expansion collar processing block, with no
 * persisted properties beyond its base. Built from a dual channel, it attaches a Standard
 * protection section that references it. Built from a Guid, it attaches none. Device involvement
 * is limited to the Standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar
{
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DualRotorExpansionCollarProcessingBlock_Name")]
	public class Mpc4g2StandardDualRotorExpansionCollarProcessingBlock : Mpc4g2DualRotorExpansionCollarProcessingBlock
	{
		/// <summary>
		/// Registers no extra properties, so persistence relies on the parent definition. Stored
		/// blocks are recreated through the Guid constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualRotorExpansionCollarProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualRotorExpansionCollarProcessingBlock>("Mpc4g2StandardDualRotorExpansionCollarProcessingBlock", new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardDualRotorExpansionCollarProcessingBlock>[0], (Guid id) => new Mpc4g2StandardDualRotorExpansionCollarProcessingBlock(id), Mpc4g2DualRotorExpansionCollarProcessingBlock.PersistanceDefinition, null);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2StandardDualRotorExpansionCollarProcessingBlock(Mpc4g2DualChannel dualChannel)
			: base(dualChannel)
		{
			// The section's constructor accepts only a Standard block, so passing this block here
			// satisfies that type requirement.
			Protection = new Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection(this);
		}

		/// <summary>
		/// Assigns no protection section itself.
		/// </summary>
		public Mpc4g2StandardDualRotorExpansionCollarProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
		{
			// The argument array is copied into a list for the Contains test. A null array throws,
			// and an empty one returns false.
			return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
