/*
 * Defines standard-device variants of a dual differential expansion collar processing block and
 * its protection section. Each type registers a persisted element definition in its static
 * constructor, linked to its base class's definition, with a factory that rebuilds an instance
 * from a Guid. The block's public constructor creates its protection section and passes itself in.
 * The Guid constructor leaves Protection unassigned in this class. Both types report involvement
 * only for the standard device type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualDifferentialExpansionCollar
{
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection : ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection
	{
		/// <summary>
		/// Assigned once in the static constructor. ElementDefinition returns it, so this subtype's
		/// definition is used instead of the base's.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition;

		/// <summary>
		/// Returns false for every instance, which turns off the base class's initial-gaps range
		/// consistency checks for this section.
		/// </summary>
		protected override bool ApplyInitialGapsRangeConsistencyChecks => false;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Called from the block's public constructor with `this`, so the section is tied to its
		/// owning block from the start.
		/// </summary>
		public Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection(Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock processingBlock)
			: base(processingBlock)
		{
		}

		/// <summary>
		/// Protected, so it is reached only through the factory lambda in the static constructor,
		/// which recreates a section under a stored identity.
		/// </summary>
		protected Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Copies the params array into a List only to call Contains. It returns false for an empty
		/// array, and the List constructor throws ArgumentNullException if the array itself is
		/// null.
		/// </summary>
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}

		static Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection()
		{
			// The element is named "Protection" and has an empty property array, because the
			// section adds no persisted properties of its own. The last argument links it to the
			// base section's definition.
			PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection>("Protection", new IPropertyDefinition<Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection(id), Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
		}
	}
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DualDifferentialExpansionCollarProcessingBlock_Name")]
	public class Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock : ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualDifferentialExpansionCollarProcessingBlock
	{
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock> PersistanceDefinition;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock(Mpc4g2DualChannel dualChannel)
			: base(dualChannel)
		{
			// Runs after the base constructor, so the new section receives a fully constructed
			// block.
			Protection = new Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlockProtectionSection(this);
		}

		/// <summary>
		/// The persistence factory uses this constructor. No protection section is created here.
		/// </summary>
		public Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Uses the same membership test as the section's override. For example, passing only other
		/// device types returns false.
		/// </summary>
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}

		static Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock()
		{
			// The last argument chains to the base block's definition, and the empty array means
			// this subtype persists no properties of its own.
			PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock>("DualDifferentialExpansionCollarProcessingBlock", new IPropertyDefinition<Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock>[0], (Guid id) => new Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock(id), Mpc4g2DualDifferentialExpansionCollarProcessingBlock.PersistanceDefinition);
		}
	}
}
