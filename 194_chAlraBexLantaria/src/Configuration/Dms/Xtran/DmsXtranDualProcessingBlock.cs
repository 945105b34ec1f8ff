/*
 * Abstract base for dual processing blocks whose only addition is its own persistence identity.
 * ElementDefinition returns a definition named for this class that declares no properties and
 * chains to DmsXtranProcessingBlock's definition. Both constructors forward to the base, one with
 * a Guid and one without.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public abstract class DmsXtranDualProcessingBlock : DmsXtranProcessingBlock
	{
		#region Ctor

		protected DmsXtranDualProcessingBlock()
		{ }

		protected DmsXtranDualProcessingBlock(Guid id) : base(id)
		{ }

		#endregion Ctor

		#region DmsXtranProcessingBlock overrides
		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}
		#endregion DmsXtranProcessingBlock overrides

		#region Persistance definitions
		/// <summary>
		/// The empty property array means this level persists no properties of its own; the base
		/// definition is passed as its parent.
		/// </summary>
		public static readonly PersistedElementDefinition<DmsXtranDualProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<DmsXtranDualProcessingBlock>("DmsXtranDualProcessingBlock", new IPropertyDefinition<DmsXtranDualProcessingBlock>[0], DmsXtranProcessingBlock.PersistanceDefinition, null);
		#endregion Persistance definitions
	}
}
