/*
 * Defines the protection section that belongs to a standard single-taper differential-expansion
 * processing block. Its persistence definition adds no properties and chains to the base section's
 * definition. A section is created either for a given block through the internal constructor or,
 * on load, from a Guid through the factory in that definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Demodulation;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionSingleTaper
{
	/// <summary>
	/// GENERATED CODE
	/// </summary>
	[LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection
	{
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection>(
			"Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection",
			new IPropertyDefinition<Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection>[]{
			},
			id => new Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection(id),
			global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}
		
		internal Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection (Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock processingBlock) : base (processingBlock)
		{
		}

		/// <summary>
		/// The Guid constructor is private but still usable by the factory lambda above, since that
		/// lambda is declared inside this class; outside code cannot call it.
		/// </summary>
		private Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection (System.Guid id) : base (id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Returns true just when the standard device type is one of the arguments, using the
			// list's default equality; no arguments give false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
