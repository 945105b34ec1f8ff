using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	[LocalizedDisplayName(typeof(Localization.Packages.Vm600.Relays), "FaultRelay_Name")]
	public class Mpc4g2FaultRelay : Mpc4g2Relay
	{
		public static new readonly PersistedElementDefinition<Mpc4g2FaultRelay> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2FaultRelay>(nameof(Mpc4g2FaultRelay), new IPropertyDefinition<Mpc4g2FaultRelay>[]
		{
			new ObjectDefinition<Mpc4g2FaultRelay, Mpc4g2FaultRelayInputType>(nameof(InputType), relay => relay.InputType, (relay, inputType) => relay.InputType = inputType, true)
		}, (Guid id) => new Mpc4g2FaultRelay(id), Mpc4g2Relay.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2FaultRelay;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override bool CanRemove => false;

		public Mpc4g2FaultRelayInputType InputType
		{
			get => GetValue<Mpc4g2FaultRelayInputType>(nameof(InputType));
			set => SetValue(value, nameof(InputType));
		}

		public Mpc4g2FaultRelay()
		{
			RelayNormalMode = RelayNormalMode.NormallyEnergized;
			Latched = false;
			InputType = Mpc4g2FaultRelayInputType.CardOrPowerSupplyFailure;
		}

		public Mpc4g2FaultRelay(Guid id)
			: base(id)
		{
		}

		public override string GetDefaultName()
		{
			return Localization.Packages.Vm600.Relays.FaultRelay_Name;
		}
	}
}
