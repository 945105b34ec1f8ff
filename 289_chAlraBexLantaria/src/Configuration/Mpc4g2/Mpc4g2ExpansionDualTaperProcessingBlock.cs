/*
 * Declares the abstract dual variant of the expansion taper processing block. It registers a
 * persistence definition under its own element name and exposes a Protection accessor typed to the
 * dual protection section. It holds no state of its own, and both constructors pass their argument
 * unchanged to the taper base class.
 */
using System;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2ExpansionDualTaperProcessingBlock : Mpc4g2ExpansionTaperProcessingBlock
	{
		#region Public Properties

		/// <summary>
		/// Declares no properties of its own (the list is null) and passes the taper block's
		/// definition as its parent, under the name "DualCompProcessingBlockInformation".
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2ExpansionDualTaperProcessingBlock> PersistanceDefinition =
			new PersistedElementDefinition<Mpc4g2ExpansionDualTaperProcessingBlock>("DualCompProcessingBlockInformation", (IEnumerable<ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2ExpansionDualTaperProcessingBlock>>)null, Mpc4g2ExpansionTaperProcessingBlock.PersistanceDefinition );

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection Protection
		{
			get { return GetValue<Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection>("Protection"); }
		} 

		#endregion

		#region Construction and Initialization

		protected Mpc4g2ExpansionDualTaperProcessingBlock(Mpc4g2DualChannel dualChannel):base(dualChannel)
		{
		}

		protected Mpc4g2ExpansionDualTaperProcessingBlock(Guid id)
			: base(id)
		{
		}

		#endregion
    }
}
