/*
 * Defines the standard-device variant of the pendulum differential-expansion processing block. Its
 * persistence definition names the type, lists no properties of its own, rebuilds instances from a
 * Guid and chains to the base block's definition. A block made with the parameterless constructor
 * gets a new protection section, while one rebuilt by id keeps only what the base Guid constructor
 * sets up.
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

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionPendulum
{
	/// <summary>
	/// GENERATED CODE
	/// </summary>
	[LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DifferentialExpansionPendulumProcessingBlock_Name")]
	public class Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialExpansionPendulumProcessingBlock
	{
		/// <summary>
		/// The factory lambda calls the Guid constructor, so a block restored from its id skips the
		/// protection-section creation done by the parameterless constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>(
			"Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock",
			new IPropertyDefinition<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>[]{
			},
			id => new Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock(id),
			global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialExpansionPendulumProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}

		public Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock()
		{
			Protection = new Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection();
		}

		public Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock (System.Guid id) : base (id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Copies the arguments into a list and checks for the standard device type with
			// default equality. A call with no arguments returns false, and passing a null array
			// makes the List constructor throw.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
