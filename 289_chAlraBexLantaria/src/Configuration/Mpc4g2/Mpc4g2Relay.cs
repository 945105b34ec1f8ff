using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2Relay : Vm600Relay, IMpc4g2Relay
	{
		public static new readonly PersistedElementDefinition<Mpc4g2Relay> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2Relay>(nameof(Mpc4g2Relay), Array.Empty<IPropertyDefinition<Mpc4g2Relay>>(), Vm600Relay.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2Relay;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2Device Device => Slot?.Parent as Mpc4g2Device;

		protected Mpc4g2Relay()
		{
		}

		protected Mpc4g2Relay(Guid id)
			: base(id)
		{
		}
	}
}
