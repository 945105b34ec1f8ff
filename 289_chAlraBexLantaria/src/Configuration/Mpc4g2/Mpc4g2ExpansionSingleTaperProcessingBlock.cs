/*
 * Declares the abstract single variant of the expansion taper processing block and mirrors the
 * dual variant. It has a persistence definition named "SingleCompProcessingBlockInformation" with
 * no own properties, chained to the taper block definition. It also has a Protection accessor
 * typed to the single protection section.
 */
using System;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2ExpansionSingleTaperProcessingBlock : Mpc4g2ExpansionTaperProcessingBlock
	{
		#region Public Properties

		public static readonly PersistedElementDefinition<Mpc4g2ExpansionSingleTaperProcessingBlock> PersistanceDefinition =
			new PersistedElementDefinition<Mpc4g2ExpansionSingleTaperProcessingBlock>("SingleCompProcessingBlockInformation", (IEnumerable<ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2ExpansionSingleTaperProcessingBlock>>)null, Mpc4g2ExpansionTaperProcessingBlock.PersistanceDefinition );

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Read-only here: it only retypes the value stored under the "Protection" key as the
		/// single taper protection section.
		/// </summary>
		public Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection Protection
		{
			get { return GetValue<Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection>("Protection"); }
		} 

		#endregion

		#region Construction and Initialization

		protected Mpc4g2ExpansionSingleTaperProcessingBlock(Mpc4g2DualChannel dualChannel):base(dualChannel)
		{
		}

		protected Mpc4g2ExpansionSingleTaperProcessingBlock(Guid id)
			: base(id)
		{
		}

		#endregion
    }
}
