/*
 * Declares the abstract protection section of a dual taper processing block and registers it for
 * persistence under its own element name, with no added properties. It is built from either the
 * owning dual processing block or an id, and each is forwarded unchanged to the taper protection
 * base.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection : Mpc4g2ExpansionTaperProcessingBlockProtectionSection
	{
		#region Public Properties

		/// <summary>
		/// With a null property list no fields are declared at this level; the taper protection
		/// section's definition is passed as the parent.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection> PersistanceDefinition =
			new PersistedElementDefinition<Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection>("DualCompProcessingBlockProtectionSection", (IEnumerable<ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection>>)null, Mpc4g2ExpansionTaperProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		
		#endregion

		#region Construction and Initialization

		protected Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection(Mpc4g2ExpansionDualTaperProcessingBlock processingBlock):base(processingBlock)
		{
		}

		protected Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection(Guid id) : base(id)
		{
		}
		
		#endregion
	}
}
