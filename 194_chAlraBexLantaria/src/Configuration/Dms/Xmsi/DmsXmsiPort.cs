using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public abstract class DmsXmsiPort : CommunicationInterface
	{
		public new static readonly PersistedElementDefinition<DmsXmsiPort> PersistanceDefinition = new PersistedElementDefinition<DmsXmsiPort>(typeof(DmsXmsiPort).FullName, new IPropertyDefinition<DmsXmsiPort>[0], CommunicationInterface.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public abstract string PortProtocol { get; }

		public abstract XmsiPortType PortType { get; }

		protected DmsXmsiPort()
		{
		}

		protected DmsXmsiPort(Guid id)
			: base(id)
		{
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		internal abstract bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm);
	}
}
