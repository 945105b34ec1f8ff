using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
	public abstract class DataSharingServer : ConfigurationNode, ISystem
	{
		public static readonly PersistedElementDefinition<DataSharingServer> PersistanceDefinition = new PersistedElementDefinition<DataSharingServer>(nameof(DataSharingServer), new IPropertyDefinition<DataSharingServer>[0], ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty(nameof(Parent))]
		public LantariaConfiguration Configuration => Parent as LantariaConfiguration;

		protected DataSharingServer()
		{
		}

		protected DataSharingServer(Guid id)
			: base(id)
		{
		}

		public override void GetViews(List<ConfigurationView> views)
		{
			if (!views.Contains(ConfigurationView.Hardware))
			{
				views.Add(ConfigurationView.Hardware);
			}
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
	}
}
