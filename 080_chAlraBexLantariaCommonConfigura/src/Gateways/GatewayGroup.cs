using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Gateways
{
	public class GatewayGroup : ConfigurationNode, ISystem
	{
		public static readonly PersistedElementDefinition<GatewayGroup> PersistanceDefinition = new PersistedElementDefinition<GatewayGroup>(nameof(GatewayGroup), new IPropertyDefinition<GatewayGroup>[]
		{
			new CollectionDefinition<GatewayGroup, Gateway>(nameof(Gateways), group => group.Gateways, (group, gateway) => group.Gateways.Add(gateway), (group, gateway) => group.Gateways.Remove(gateway), true)
		}, id => new GatewayGroup(id), ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.GatewayGroup;

		[DependsOnProperty(nameof(Parent))]
		public LantariaConfiguration Configuration => Parent as LantariaConfiguration;

		public override string Name
		{
			get
			{
				return GetSystemNodeResourceString(SystemDefinedConfigurationNodeProvider.GatewayGroup, nameof(Name));
			}
			set
			{
			}
		}

		public override string Description
		{
			get
			{
				return GetSystemNodeResourceString(SystemDefinedConfigurationNodeProvider.GatewayGroup, nameof(Description));
			}
			set
			{
			}
		}

		public LantariaObservableCollection<Gateway> Gateways
		{
			get
			{
				return GetValue<LantariaObservableCollection<Gateway>>(nameof(Gateways));
			}
			private set
			{
				SetValue(value, nameof(Gateways));
			}
		}

		public GatewayGroup()
		{
			Gateways = new LantariaObservableCollection<Gateway>();
		}

		protected GatewayGroup(Guid id)
			: base(id)
		{
			Gateways = new LantariaObservableCollection<Gateway>();
		}

		public void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities) where TEntityType : class, IDataEntity
		{
			foreach (Gateway gateway in Gateways.Where(g => !g.IsDisabled))
			{
				gateway.GetEntities(entities);
			}
		}

		public override void GetViews(List<ConfigurationView> views)
		{
			if (!views.Contains(ConfigurationView.Hardware))
			{
				views.Add(ConfigurationView.Hardware);
			}
		}

		public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
		{
			if (objToRemove is Gateway gateway && Gateways.Contains(gateway))
			{
				Gateways.Remove(gateway);
				if (!modifiedObjects.Contains(this))
				{
					modifiedObjects.Add(this);
				}
			}
			base.RemoveReference(objToRemove, modifiedObjects);
		}

		protected override bool IsInView(ConfigurationView view)
		{
			return Equals(view, ConfigurationView.Hardware);
		}

		protected override void GetDevices(List<DeviceType> devices)
		{
			if (!devices.Contains(DeviceType.Server))
			{
				devices.Add(DeviceType.Server);
			}
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return devices.Contains(DeviceType.Server);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			children.AddRange(Gateways);
		}

		protected override void GetParents(List<IConfigurationNode> parents)
		{
			parents.Add(Configuration);
		}

		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			if (!Equals(view, ConfigurationView.Hardware))
			{
				return null;
			}
			return Configuration;
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is GatewayGroup gatewayGroup)
			{
				foreach (Gateway gateway in gatewayGroup.Gateways)
				{
					Gateways.Add(cloneManager.GetClone(gateway));
				}
			}
		}
	}
}
