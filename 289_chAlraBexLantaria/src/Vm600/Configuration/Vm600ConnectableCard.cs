using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public abstract class Vm600ConnectableCard : Vm600Card, IXnpDevice, IConnectableDevice
	{
		public static readonly TimeSpan DefaultStandardUpdateRate = TimeSpan.FromMilliseconds(500.0);

		public static new readonly PersistedElementDefinition<Vm600ConnectableCard> PersistanceDefinition = new PersistedElementDefinition<Vm600ConnectableCard>(nameof(Vm600ConnectableCard), new IPropertyDefinition<Vm600ConnectableCard>[]
		{
			new ObjectDefinition<Vm600ConnectableCard, string>(nameof(SerialNumber), card => card.SerialNumber, (card, serialNumber) => card.SerialNumber = serialNumber, false),
			new ObjectDefinition<Vm600ConnectableCard, ConnectionMode>(nameof(ConnectionMode), card => card.ConnectionMode, (card, connectionMode) => card.ConnectionMode = connectionMode, false),
			new ObjectDefinition<Vm600ConnectableCard, string>(nameof(HostNameOrAddress), card => card.HostNameOrAddress, (card, hostNameOrAddress) => card.HostNameOrAddress = hostNameOrAddress, false),
			new ObjectDefinition<Vm600ConnectableCard, TimeSpan>(nameof(StandardUpdateRate), card => card.StandardUpdateRate, (card, updateRate) => card.StandardUpdateRate = updateRate, false)
		}, Vm600Card.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public virtual PackageIdentifier PackageIdentifier => GlobalProvider.PackageId;

		public abstract Guid NetworkNodeIdentifier { get; }

		public string SerialNumber
		{
			get => GetValue<string>(nameof(SerialNumber));
			set => SetValue(value?.Trim().ToUpperInvariant(), nameof(SerialNumber));
		}

		public ConnectionMode ConnectionMode
		{
			get => GetValue<ConnectionMode>(nameof(ConnectionMode));
			set => SetValue(value, nameof(ConnectionMode));
		}

		public string HostNameOrAddress
		{
			get => GetValue<string>(nameof(HostNameOrAddress));
			set => SetValue(value, nameof(HostNameOrAddress));
		}

		public TimeSpan StandardUpdateRate
		{
			get => GetValue<TimeSpan>(nameof(StandardUpdateRate));
			set => SetValue(value, nameof(StandardUpdateRate));
		}

		protected Vm600ConnectableCard()
		{
			StandardUpdateRate = DefaultStandardUpdateRate;
		}

		protected Vm600ConnectableCard(Guid id)
			: base(id)
		{
		}

		public virtual bool CanBeConnected()
		{
			return ConnectionMode == ConnectionMode.HostNameOrIpAddress ? !string.IsNullOrWhiteSpace(HostNameOrAddress) : !string.IsNullOrWhiteSpace(SerialNumber);
		}

		public virtual IEnumerable<string> GetUsedHostOrIpAddresses()
		{
			if (!string.IsNullOrWhiteSpace(HostNameOrAddress))
			{
				yield return HostNameOrAddress;
			}
		}
	}
}
