/*
 * Provides the standard-device variant of the differential expansion collar processing block. It
 * declares no Protection property of its own and fills the inherited one with the standard collar
 * section when built without an id. Its PersistanceDefinition adds no properties and chains to the
 * base block's definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionCollar
{
	[LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "DifferentialExpansionCollarProcessingBlock_Name")]
	public class Mpc4g2StandardDifferentialExpansionCollarProcessingBlock : Mpc4g2DifferentialExpansionCollarProcessingBlock
	{
		/// <summary>
		/// The zero-length property array leaves every persisted property to the chained base
		/// definition. The Guid lambda is the factory.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>(nameof(Mpc4g2StandardDifferentialExpansionCollarProcessingBlock), new IPropertyDefinition<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>[0], (Guid id) => new Mpc4g2StandardDifferentialExpansionCollarProcessingBlock(id), Mpc4g2DifferentialExpansionCollarProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => Mpc4g2StandardDifferentialExpansionCollarProcessingBlock.PersistanceDefinition;

		public Mpc4g2StandardDifferentialExpansionCollarProcessingBlock()
		{
			// Protection is declared in the base class. Here it receives the standard section
			// subtype.
			Protection = new Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection();
		}

		/// <summary>
		/// Used by the persistence factory, and unlike the parameterless constructor it assigns no
		/// Protection.
		/// </summary>
		public Mpc4g2StandardDifferentialExpansionCollarProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Builds a list from devices and checks for the standard device type, so an empty call
			// gives false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
