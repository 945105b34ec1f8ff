using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.Utils;

namespace ch.AlraBex.Lantaria.OpcServer
{
	internal class LantariaServerController : LantariaServerControllerBase
	{
		private Guid _liveDataGroupId;

		public event EventHandler<LantariaServerController, EventArgs<IEnumerable<ILantariaDataItem>>> DataReceived;

		public bool IsAcquisitionRunning => base.ServerDataInterface.LiveDataProvider.IsGroupActive(_liveDataGroupId);

		public TimeSpan UpdateRate { get; set; }

		public LantariaServerController(ServerIdentifier serverIdentifier)
			: base(serverIdentifier)
		{
		}

		public void InitializeConnection()
		{
			base.ServerDataInterface.LiveDataProvider.LiveDataReceived += OnLiveDataReceived;
		}

		public void UninitializeConnection()
		{
			base.ServerDataInterface.LiveDataProvider.LiveDataReceived -= OnLiveDataReceived;
		}

		public void StartAcquisition()
		{
			base.ServerDataInterface.LiveDataProvider.TryStartLiveGroup(_liveDataGroupId);
		}

		public void StopAcquisition()
		{
			base.ServerDataInterface.LiveDataProvider.TryStopLiveGroup(_liveDataGroupId);
		}

		public void UpdateSubscriptions(IEnumerable<Guid> dataEntityIds)
		{
			base.ServerDataInterface.LiveDataProvider.ClearLiveIdentifiers(_liveDataGroupId);
			LantariaConfiguration activeConfiguration = GetActiveConfiguration();
			if (activeConfiguration == null)
			{
				return;
			}
			if (base.ServerDataInterface.LiveDataSupport != DataSupport.Supported)
			{
				return;
			}
			Dictionary<Guid, IDataEntity> entities = activeConfiguration.GetEntities<IDataEntity>();
			List<ILantariaDataEntityIdentifier> list = new List<ILantariaDataEntityIdentifier>();
			foreach (Guid dataEntityId in dataEntityIds)
			{
				if (entities.TryGetValue(dataEntityId, out var value))
				{
					list.Add(value.Identifier);
				}
			}
			base.ServerDataInterface.LiveDataProvider.AddLiveIdentifiers(_liveDataGroupId, list);
		}

		public override void Dispose()
		{
			Disconnect();
			base.Dispose();
		}

		protected override void HandleServerConnected()
		{
			CreateLiveGroup();
		}

		protected override void HandleServerDisconnecting()
		{
			if (_liveDataGroupId != Guid.Empty)
			{
				base.ServerDataInterface.LiveDataProvider.RemoveGroup(_liveDataGroupId);
				_liveDataGroupId = Guid.Empty;
			}
		}

		protected override void HandleConnectionRecovered()
		{
			if (_liveDataGroupId == Guid.Empty)
			{
				CreateLiveGroup();
			}
			base.HandleConnectionRecovered();
		}

		private void CreateLiveGroup()
		{
			_liveDataGroupId = base.ServerDataInterface.LiveDataProvider.AddGroup();
			base.ServerDataInterface.LiveDataProvider.ChangeUpdateRate(_liveDataGroupId, UpdateRate);
			base.ServerDataInterface.LiveDataProvider.ChangeAsynchronousMode(_liveDataGroupId, LiveDataMode.OnlyLastValues);
		}

		private void OnLiveDataReceived(object sender, LiveDataReceivedEventArgs e)
		{
			DataReceived?.Invoke(this, new EventArgs<IEnumerable<ILantariaDataItem>>(e.DataItems.ToArray()));
		}
	}
}
