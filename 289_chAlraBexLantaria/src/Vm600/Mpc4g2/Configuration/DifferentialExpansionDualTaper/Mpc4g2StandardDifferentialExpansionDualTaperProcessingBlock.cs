/*
 * Models the standard-device variant of the differential expansion dual taper processing block. It
 * is built either from an Mpc4g2DualChannel or from a Guid. The channel path creates a protection
 * section that receives this block, and the Guid path used by persistence leaves Protection
 * unassigned. Protection is stored under the "Protection" key, and IsInvolvedInDevice limits the
 * block to the standard device type.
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
	[LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "DifferentialExpansionDualTaperProcessingBlock_Name")]
	public class Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock : Mpc4g2DifferentialExpansionDualTaperProcessingBlock
	{
		/// <summary>
		/// Lists no properties of its own, so "Protection" is not named in this definition. The
		/// Guid lambda and the chained base definition are its other inputs.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock>(nameof(Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock), new IPropertyDefinition<Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock>[0], (Guid id) => new Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock(id), Mpc4g2DifferentialExpansionDualTaperProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock.PersistanceDefinition;

		public Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection Protection
		{
			get
			{
				// Shares the "Protection" key with the protected setter, so subclasses can replace
				// the section but outside code cannot.
				return GetValue<Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection>("Protection");
			}
			protected set
			{
				SetValue(value, "Protection");
			}
		}

		public Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock(Mpc4g2DualChannel dualChannel)
			: base(dualChannel)
		{
			// Passes this block into the section, which forwards it to its base constructor.
			Protection = new Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlockProtectionSection(this);
		}

		/// <summary>
		/// Called by the persistence factory. It builds no section, unlike the channel constructor.
		/// </summary>
		public Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Copies devices into a list and looks for the standard device type, so an empty call
			// gives false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
