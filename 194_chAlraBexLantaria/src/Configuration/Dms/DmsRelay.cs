using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public abstract class DmsRelay : ConfigurationNode
	{
		public new static readonly PersistedElementDefinition<DmsRelay> PersistanceDefinition = new PersistedElementDefinition<DmsRelay>("DmsRelay", new IPropertyDefinition<DmsRelay>[]
		{
			new ObjectDefinition<DmsRelay, int>("RelayId", r => r.RelayId, (r, v) => r.RelayId = v, true),
			new ObjectDefinition<DmsRelay, bool>("Energized", r => r.Energized, (r, v) => r.Energized = v, true),
			new ObjectDefinition<DmsRelay, bool>("Latched", r => r.Latched, (r, v) => r.Latched = v, true),
			new ObjectDefinition<DmsRelay, IBooleanEntity>("Input", r => r.Input, (r, v) => r.Input = v, false)
		}, ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public int RelayId
		{
			get => GetValue<int>(nameof(RelayId));
			set => SetValue(value, nameof(RelayId));
		}

		public bool Energized
		{
			get => GetValue<bool>(nameof(Energized));
			set => SetValue(value, nameof(Energized));
		}

		public bool Latched
		{
			get => GetValue<bool>(nameof(Latched));
			set => SetValue(value, nameof(Latched));
		}

		public IBooleanEntity Input
		{
			get => GetValue<IBooleanEntity>(nameof(Input));
			set => SetValue(value, nameof(Input));
		}

		public DmsModule Module => Parent as DmsModule;

		public abstract bool IsMeasurementBlockScopeSupported { get; }

		protected DmsRelay()
		{
		}

		protected DmsRelay(Guid id)
			: base(id)
		{
		}

		public abstract bool IsSupportedForInput(IBooleanEntity booleanEntity);

		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is DmsRelay sourceRelay)
			{
				RelayId = sourceRelay.RelayId;
				Energized = sourceRelay.Energized;
				Latched = sourceRelay.Latched;
				Input = sourceRelay.Input;
			}
		}
	}
}
