using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core
{
	public class ServerConfigurationManager : CoreComponent, IServerConfigurationManager
	{
		public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.ServerConfigurationManager;

		public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[] { ComponentIdentifierProvider.StorageManager };

		public IServerConfiguration ServerConfiguration { get; }

		public IEditableServerConfiguration EditableServerConfiguration { get; }

		public ServerConfigurationManager(IStorageManager storageManager)
		{
			if (storageManager == null)
			{
				throw new ArgumentNullException(nameof(storageManager));
			}
			ServerConfiguration = Common.ServerConfiguration.Load((IServerDataRepository)storageManager.DataRepository);
			EditableServerConfiguration = Common.EditableServerConfiguration.Load(storageManager.DataRepository);
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnUninitialize()
		{
		}

		protected override bool OnStart()
		{
			return true;
		}

		protected override void OnStop()
		{
		}
	}
}
