using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration
{
	public abstract class Rlc16Device : Vm600Card
	{
		public static new readonly PersistedElementDefinition<Rlc16Device> PersistanceDefinition = new PersistedElementDefinition<Rlc16Device>(nameof(Rlc16Device), new IPropertyDefinition<Rlc16Device>[]
		{
			new ObjectDefinition<Rlc16Device, SlotCollection<IRlc16Relay>>(nameof(Relays), device => device.Relays, (device, relays) => device.Relays = relays, true),
			new ObjectDefinition<Rlc16Device, SlotCollection<Rlc16LogicalFunction>>(nameof(LogicalFunctions), device => device.LogicalFunctions, (device, logicalFunctions) => device.LogicalFunctions = logicalFunctions, true)
		}, Vm600Card.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public SlotCollection<IRlc16Relay> Relays
		{
			get => GetValue<SlotCollection<IRlc16Relay>>(nameof(Relays));
			set => SetValue(value, nameof(Relays));
		}

		public SlotCollection<Rlc16LogicalFunction> LogicalFunctions
		{
			get => GetValue<SlotCollection<Rlc16LogicalFunction>>(nameof(LogicalFunctions));
			set => SetValue(value, nameof(LogicalFunctions));
		}

		public override IReadOnlyList<ISlotCollection> SlotCollections => new ISlotCollection[2] { Relays, LogicalFunctions }.Where(c => c != null).ToList();

		public override int NumberOfRelays => Relays?.ActiveElements.Count() ?? 0;

		protected Rlc16Device()
		{
		}

		protected Rlc16Device(Guid id)
			: base(id)
		{
		}
	}
}
