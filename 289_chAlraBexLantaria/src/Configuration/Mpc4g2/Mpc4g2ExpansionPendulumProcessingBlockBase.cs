/*
 * Declares an abstract processing block layered on the quasi-static processing block. It adds only
 * a persistence definition named "PendulumProcessingBlockInformation", which has no own properties
 * and is chained to the quasi-static definition.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2ExpansionPendulumProcessingBlockBase : Mpc4g2QuasiStaticProcessingBlock
	{
		#region Public Properties

		public static readonly PersistedElementDefinition<Mpc4g2ExpansionPendulumProcessingBlockBase> PersistanceDefinition =
			new PersistedElementDefinition<Mpc4g2ExpansionPendulumProcessingBlockBase>("PendulumProcessingBlockInformation", (IEnumerable<ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2ExpansionPendulumProcessingBlockBase>>)null, Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition);

		#endregion

		/// <summary>
		/// Returns the static definition, so every derived pendulum block reports this element name
		/// unless a subclass overrides the property again.
		/// </summary>
		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}

		#region Construction and Initialization

		protected Mpc4g2ExpansionPendulumProcessingBlockBase()
			: base()
		{
		}

		protected Mpc4g2ExpansionPendulumProcessingBlockBase(Guid id)
			: base(id)
		{
		}

		#endregion
	}
}
