/*
 * Provides the protection section for the standard dual taper block and adds no persisted
 * properties. It is constructed either with its owning standard block, as that block's channel
 * constructor does, or from a Guid through PersistanceDefinition's factory. IsInvolvedInDevice
 * restricts it to the standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionDualTaper
{
	[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection : Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection
	{
		/// <summary>
		/// Zero property definitions. The Guid lambda is the factory, and the base section's
		/// definition is chained.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection>(nameof(Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection), new IPropertyDefinition<Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection(id), Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition;

		/// <summary>
		/// Takes the standard block type, so only a standard dual taper block can own this section,
		/// and forwards it to the base constructor.
		/// </summary>
		public Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection(Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock processingBlock)
			: base(processingBlock)
		{
		}

		/// <summary>
		/// Public Guid constructor, reached through the PersistanceDefinition factory.
		/// </summary>
		public Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// True only when the standard device type is among devices, and false for an empty
			// argument list.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
