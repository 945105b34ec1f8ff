/*
 * Defines the protection section for the standard differential housing-expansion processing block.
 * Its persistence definition adds no properties, creates instances from a Guid and chains to the
 * base section's definition. Both constructors are public with empty bodies: the owning block uses
 * the parameterless one, and the factory uses the Guid one when a section is restored.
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

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialHousingExpansion
{
	/// <summary>
	/// GENERATED CODE
	/// </summary>
	[LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection
	{
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection>(
			"Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection",
			new IPropertyDefinition<Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection>[]{
			},
			id => new Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection(id),
			global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition
		{
			get
			{
				// Every instance hands out the one static definition declared above.
				return PersistanceDefinition;
			}
		}

		public Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection()
		{
		}

		public Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection (System.Guid id) : base (id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Reports involvement only when the standard device type appears among the arguments;
			// for example, passing just some other device type returns false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
