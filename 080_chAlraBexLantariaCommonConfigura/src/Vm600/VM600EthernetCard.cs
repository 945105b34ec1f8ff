using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600;

public abstract class VM600EthernetCard : Vm600RackCompatibleCard
{
	public new static readonly PersistedElementDefinition<VM600EthernetCard> PersistanceDefinition = new PersistedElementDefinition<VM600EthernetCard>(nameof(VM600EthernetCard), new IPropertyDefinition<VM600EthernetCard>[]
	{
		new ObjectDefinition<VM600EthernetCard, string>(nameof(HostNameOrAddress), c => c.HostNameOrAddress, (c, v) => c.HostNameOrAddress = v, true),
		new ObjectDefinition<VM600EthernetCard, ConnectionMode>(nameof(ConnectionMode), c => c.ConnectionMode, (c, v) => c.ConnectionMode = v, true)
	}, Vm600RackCompatibleCard.PersistanceDefinition);

	private string _hostNameOrAddress = string.Empty;

	private ConnectionMode _connectionMode = ConnectionMode.HostNameOrIpAddress;

	protected VM600EthernetCard()
	{
		AddEventEntities();
	}

	protected VM600EthernetCard(Guid id)
		: base(id)
	{
		AddEventEntities();
	}

	public LantariaObservableCollection<ILantariaStateEntity> StateEntities { get; } = new LantariaObservableCollection<ILantariaStateEntity>();

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public virtual string HostNameOrAddress
	{
		get => _hostNameOrAddress?.Trim() ?? string.Empty;
		set => _hostNameOrAddress = value;
	}

	public virtual ConnectionMode ConnectionMode
	{
		get => _connectionMode;
		set => _connectionMode = value;
	}

	protected virtual void AddEventEntities()
	{
		AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceConnection, this));
		AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceDisconnection, this));
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		children.AddRange(StateEntities);
	}

	protected virtual IEnumerable<string> GetUsedHostOrIpAddresses()
	{
		if (string.IsNullOrEmpty(HostNameOrAddress))
		{
			return Enumerable.Empty<string>();
		}
		return new[] { HostNameOrAddress };
	}

	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);
		if (sourceNode is VM600EthernetCard ethernetCard)
		{
			_hostNameOrAddress = ethernetCard._hostNameOrAddress;
			_connectionMode = ethernetCard._connectionMode;
		}
	}

	protected override void ValidateNode(ValidationResultCollection results)
	{
		base.ValidateNode(results);
		if (ConnectionMode == ConnectionMode.HostNameOrIpAddress)
		{
			this.ValidateProperty(AllHostOrIpAddresses, ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.HostNameOrIpAddressNotUnique, "@ch.AlraBex.Lantaria.Configuration.Validation.LantariaValidationResultMessage:HostNameOrAddress", new UniqueInSequenceValidator<VM600EthernetCard, string, IEnumerable<string>>(c => c.HostNameOrAddress, AllHostOrIpAddresses), results);
		}
		static IEnumerable<string> AllHostOrIpAddresses(VM600EthernetCard card)
		{
			if (card.Root != null)
			{
				return card.Root.HardwareDevices.OfType<Vm600Rack>().SelectMany(r => r.Cards).OfType<VM600EthernetCard>().Where(c => !c.IsDisabled)
					.SelectMany(c => c.GetUsedHostOrIpAddresses());
			}
			return Enumerable.Empty<string>();
		}
	}
}
