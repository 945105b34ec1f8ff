/*
 * Defines the standard-device variant of the differential housing-expansion processing block,
 * together with the persistence definition used to save and restore it. That definition lists no
 * properties of its own and chains to the base block's definition. The parameterless constructor
 * attaches a new protection section, while restoring by Guid goes through the other constructor,
 * which creates none here.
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
	[LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DifferentialHousingExpansionProcessingBlock_Name")]
	public class Mpc4g2StandardDifferentialHousingExpansionProcessingBlock : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialHousingExpansionProcessingBlock
	{		
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialHousingExpansionProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialHousingExpansionProcessingBlock>(
			"Mpc4g2StandardDifferentialHousingExpansionProcessingBlock",
			new IPropertyDefinition<Mpc4g2StandardDifferentialHousingExpansionProcessingBlock>[]{
			},
			id => new Mpc4g2StandardDifferentialHousingExpansionProcessingBlock(id),
			global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialHousingExpansionProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition
		{
			get
			{
				// Returns the shared static definition, so every instance of this type reports the
				// same object instead of the base block's definition.
				return PersistanceDefinition;
			}
		}

		public Mpc4g2StandardDifferentialHousingExpansionProcessingBlock()
		{
			Protection = new Mpc4g2StandardDifferentialHousingExpansionProcessingBlockProtectionSection();
		}
		
		public Mpc4g2StandardDifferentialHousingExpansionProcessingBlock (System.Guid id) : base (id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Copies the arguments into a list before checking, so passing null for the array
			// throws from the List constructor, while an empty call returns false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
