/*
 * Defines the standard-device variant of the single-taper differential-expansion processing block,
 * built on a dual channel. Its dual-channel constructor creates a protection section that receives
 * the block itself. The Protection property reads and writes that section through the base value
 * store under the key "Protection". Instances rebuilt by id through the persistence factory skip
 * that step and keep whatever the base Guid constructor sets up.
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
	[LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DifferentialExpansionSingleTaperProcessingBlock_Name")]
	public class Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialExpansionSingleTaperProcessingBlock
	{
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock>(
			"Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock",
			new IPropertyDefinition<Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock>[]{
			},
			id => new Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock(id),
			global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DifferentialExpansionSingleTaperProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}

		/// <summary>
		/// The setter is private, so only code inside this class can replace the section, and the
		/// getter and setter must keep using the same key string.
		/// </summary>
		public Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection Protection
		{
			get 
			{
				return GetValue<Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection>("Protection");
			}
			private set
			{
				SetValue<Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection>(value, "Protection");
			}
		}
		
		public Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock (global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualChannel dualChannel) : base (dualChannel)
		{
			// Passing this ties the new section to its owning block. The section constructor that
			// takes a block is internal, so code outside this assembly cannot create one this way.
			Protection = new Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlockProtectionSection (this);
		}

		public Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock (System.Guid id) : base (id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// True only if the standard device type is among the arguments, so an empty call
			// returns false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
