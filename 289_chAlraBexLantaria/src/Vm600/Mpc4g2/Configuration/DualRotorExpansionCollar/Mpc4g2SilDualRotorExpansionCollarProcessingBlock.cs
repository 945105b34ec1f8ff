/*
 * Defines the SIL-device variant of the dual rotor expansion collar processing block, with no
 * persisted properties beyond its base. Built from a dual channel, it creates and attaches its own
 * SIL protection section. Built from a Guid, it attaches none. Device checks answer true only for
 * the SIL device type.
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
	public class Mpc4g2SilDualRotorExpansionCollarProcessingBlock : Mpc4g2DualRotorExpansionCollarProcessingBlock
	{
		/// <summary>
		/// The property array is empty, so every persisted property comes from the base definition
		/// passed as parent. The lambda rebuilds instances through the Guid constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDualRotorExpansionCollarProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualRotorExpansionCollarProcessingBlock>("Mpc4g2SilDualRotorExpansionCollarProcessingBlock", new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2SilDualRotorExpansionCollarProcessingBlock>[0], (Guid id) => new Mpc4g2SilDualRotorExpansionCollarProcessingBlock(id), Mpc4g2DualRotorExpansionCollarProcessingBlock.PersistanceDefinition, null);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2SilDualRotorExpansionCollarProcessingBlock(Mpc4g2DualChannel dualChannel)
			: base(dualChannel)
		{
			// The block passes itself, so the new section is linked to this block from creation.
			Protection = new Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection(this);
		}

		/// <summary>
		/// Used when rebuilding from a stored id; it assigns no protection section itself.
		/// </summary>
		public Mpc4g2SilDualRotorExpansionCollarProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
		{
			// Copies the params array into a list only to test membership. An empty call returns
			// false, and a null array makes the List constructor throw ArgumentNullException.
			return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
	}
}
