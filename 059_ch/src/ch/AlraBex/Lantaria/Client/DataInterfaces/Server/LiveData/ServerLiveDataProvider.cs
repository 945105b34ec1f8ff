/*
 * Client-side live data provider that keeps local groups, keyed by locally generated Guids, in
 * step with groups on the remote live data service. Each local record holds the remote id, the
 * identifiers, the update rate and the mode. Every group operation looks up the local record first
 * and then repeats the change on the server under the remote id, which lets the local state
 * rebuild a remote group when a start fails. Incoming live data is routed back by matching the
 * remote id to a local group; configurations are attached to each item and LiveDataReceived is
 * raised with the local id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.WCF.Client;
using ch.AlraBex.Lantaria.WCF.Declarations;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Server.WCF.Common.Services;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.LiveData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.LiveData
{
	internal class ServerLiveDataProvider : BaseProvider<ILiveDataService, IServerInformationService>, ILiveDataProvider, IProvider, ILiveDataServiceCallback, IServiceCallback<ILiveDataService>, IServiceCallback
	{
		public event EventHandler<LiveDataReceivedEventArgs> LiveDataReceived;

		/// <summary>
		/// Asked of the service on every read rather than counted from the local groups.
		/// </summary>
		public int GroupCount
		{
			get
			{
				return base.Service.GetLiveGroupCount();
			}
		}

		/// <summary>
		/// Flattens the identifiers of all local groups, so an identifier held by two groups
		/// appears twice.
		/// </summary>
		public IEnumerable<ILantariaDataEntityIdentifier> Identifiers
		{
			get
			{
				return this._liveDataGroupInfo.Values.SelectMany((LiveDataGroupInfo i) => i.LiveIdentifiers);
			}
		}

		/// <summary>
		/// A null connection, a null interface and an interface without a configuration provider
		/// each throw. The last two use the same parameter name.
		/// </summary>
		public ServerLiveDataProvider(ClientConnection<IServerInformationService> clientConnection, ServerDataInterface serverDataInterface) : base(clientConnection)
		{
			if (clientConnection == null)
			{
				throw new ArgumentNullException("clientConnection");
			}

			if (serverDataInterface == null)
			{
				throw new ArgumentNullException("serverDataInterface");
			}
			this._configurationProvider = serverDataInterface.ConfigurationProvider ?? throw new ArgumentNullException("serverDataInterface");
		}

		/// <summary>
		/// The remote group is created inside the initializer before the local Add, so if the
		/// service call throws, nothing is stored locally. The returned id is local only, and it is
		/// the id every other method expects.
		/// </summary>
		public Guid AddGroup(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}

			Guid guid = Guid.NewGuid();
			this._liveDataGroupInfo.Add(guid, new LiveDataGroupInfo
			{
				LocalId = guid,
				RemoteId = base.Service.AddGroup(),
				Name = name
			});
			return guid;
		}

		/// <summary>
		/// The local record is dropped even when disconnected; the server is told only when a
		/// connection exists.
		/// </summary>
		public void RemoveGroup(Guid groupId)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			if (this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo))
			{
				this._liveDataGroupInfo.Remove(groupId);
				if (base.IsConnected)
				{
					base.Service.RemoveGroup(liveDataGroupInfo.RemoteId);
				}
			}
		}

		public void Clear()
		{
			this._liveDataGroupInfo.Clear();
			if (base.IsConnected)
			{
				base.Service.Clear();
			}
		}

		public bool IsGroupActive(Guid groupId)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			return this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo);
		}

		/// <summary>
		/// Unknown groups are ignored. Each identifier is first mapped to its source identifier.
		/// Identifiers with no mapping are logged as warnings and skipped, so the local record and
		/// the server receive only the mapped list. identifiers is enumerated twice, once to size
		/// the list.
		/// </summary>
		public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			if (!this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo))
			{
				return;
			}
			List<ILantariaDataEntityIdentifier> list = new List<ILantariaDataEntityIdentifier>(identifiers.Count<ILantariaDataEntityIdentifier>());
			foreach (ILantariaDataEntityIdentifier lantariaDataEntityIdentifier in identifiers)
			{
				ILantariaDataEntityIdentifier lantariaDataEntityIdentifier2 = this._configurationProvider.GetSourceDataEntityIdentifier(lantariaDataEntityIdentifier);
				if (lantariaDataEntityIdentifier2 == null)
				{
					ServerLiveDataProvider._logger.Warning(string.Format("Failed to add identifier '{0}' to live data group because the identifier was not found in entity factory.", lantariaDataEntityIdentifier), Array.Empty<object>());
				}
				else
				{
					list.Add(lantariaDataEntityIdentifier2);
				}
			}
			liveDataGroupInfo.AddLiveIdentifiers(list);
			base.Service.AddLiveIdentifiers(liveDataGroupInfo.RemoteId, list);
		}

		public bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			if (this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo))
			{
				// Unlike adding, an identifier with no source mapping is kept as it is rather than
				// dropped.
				List<ILantariaDataEntityIdentifier> list = identifiers.Select((ILantariaDataEntityIdentifier i) => this._configurationProvider.GetSourceDataEntityIdentifier(i) ?? i).ToList<ILantariaDataEntityIdentifier>();
				liveDataGroupInfo.RemoveLiveIdentifiers(list);
				return base.Service.RemoveLiveIdentifiers(liveDataGroupInfo.RemoteId, list);
			}
			return false;
		}

		public void ClearLiveIdentifiers(Guid groupId)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			if (this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo))
			{
				liveDataGroupInfo.ClearLiveIdentifiers();
				base.Service.ClearLiveIdentifiers(liveDataGroupInfo.RemoteId);
			}
		}

		/// <summary>
		/// Returns a copy; an unknown group gives an empty array rather than null.
		/// </summary>
		public ILantariaDataEntityIdentifier[] GetLiveIdentifiers(Guid groupId)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			if (this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo))
			{
				return liveDataGroupInfo.LiveIdentifiers.ToArray<ILantariaDataEntityIdentifier>();
			}
			return new ILantariaDataEntityIdentifier[0];
		}

		public void ChangeUpdateRate(Guid groupId, TimeSpan rate)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			if (this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo))
			{
				// The local copy is kept so that TryStartLiveGroup can replay it onto a re-created
				// remote group.
				liveDataGroupInfo.UpdateRate = rate;
				base.Service.ChangeUpdateRate(liveDataGroupInfo.RemoteId, rate);
			}
		}

		public void ChangeAsynchronousMode(Guid groupId, LiveDataMode asynchronousMode)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			if (this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo))
			{
				liveDataGroupInfo.AsynchronousMode = asynchronousMode;
				base.Service.ChangeAsynchronousMode(liveDataGroupInfo.RemoteId, asynchronousMode);
			}
		}

		/// <summary>
		/// When the server refuses to start the group, a new remote group is created, and the
		/// stored update rate, mode and identifiers are replayed onto it. One more start is then
		/// tried, and the result of that second attempt is returned.
		/// </summary>
		public bool TryStartLiveGroup(Guid groupId)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			if (this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo))
			{
				if (!base.Service.TryStartLiveGroup(liveDataGroupInfo.RemoteId))
				{
					ServerLiveDataProvider._logger.Information("Start failed for live group. Attempting to re-create remote group and to restart.", Array.Empty<object>());
					liveDataGroupInfo.RemoteId = base.Service.AddGroup();
					base.Service.ChangeUpdateRate(liveDataGroupInfo.RemoteId, liveDataGroupInfo.UpdateRate);
					base.Service.ChangeAsynchronousMode(liveDataGroupInfo.RemoteId, liveDataGroupInfo.AsynchronousMode);
					base.Service.AddLiveIdentifiers(liveDataGroupInfo.RemoteId, liveDataGroupInfo.LiveIdentifiers.ToArray<ILantariaDataEntityIdentifier>());
					return base.Service.TryStartLiveGroup(liveDataGroupInfo.RemoteId);
				}
				return true;
			}
			return false;
		}

		public bool TryStopLiveGroup(Guid groupId)
		{
            LiveDataGroupInfo liveDataGroupInfo;
			// When disconnected, stopping a known group counts as success without contacting the
			// server; unknown groups give false.
			return this._liveDataGroupInfo.TryGetValue(groupId, out liveDataGroupInfo) && (!base.IsConnected || base.Service.TryStopLiveGroup(liveDataGroupInfo.RemoteId));
		}

		public bool ContainsGroup(Guid groupId)
		{
			return this._liveDataGroupInfo.ContainsKey(groupId);
		}

		/// <summary>
		/// Local groups are dropped, and the server is cleared if connected, before the base
		/// disposal runs.
		/// </summary>
		public override void Dispose()
		{
			this.Clear();
			base.Dispose();
		}

		/// <summary>
		/// groupId here is the server's remote id and is matched against the stored RemoteId
		/// values. Data for a group no longer held locally is dropped after its configurations are
		/// attached. Example: a group removed locally while an update is in flight raises no event.
		/// </summary>
		public void HandleLiveData(Guid groupId, IList<Tuple<DateTime, IEnumerable<ILantariaDataItem>>> itemsByTimestamp)
		{
			base.ExecuteClientMethodSafelyAsync("HandleLiveData", delegate
			{
				IList<Tuple<DateTime, IEnumerable<ILantariaDataItem>>> list = itemsByTimestamp;
				if (list != null)
				{
					list.SelectMany((Tuple<DateTime, IEnumerable<ILantariaDataItem>> t) => t.Item2).ForEach(delegate(ILantariaDataItem i)
					{
						i.Configuration = this._configurationProvider.GetDataEntity(i.EntityIdentifier);
					});
				}
				LiveDataGroupInfo liveDataGroupInfo = this._liveDataGroupInfo.Values.FirstOrDefault((LiveDataGroupInfo g) => g.RemoteId == groupId);
				if (liveDataGroupInfo != null)
				{
					EventHandler<LiveDataReceivedEventArgs> liveDataReceived = this.LiveDataReceived;
					if (liveDataReceived == null)
					{
						return;
					}
					liveDataReceived(this, new LiveDataReceivedEventArgs(liveDataGroupInfo.LocalId, itemsByTimestamp));
				}
			}, true);
		}

		public override void HeartBeat()
		{
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger("ServerLiveDataProvider");

		private readonly ConfigurationProvider _configurationProvider;

		/// <summary>
		/// Keyed by local id. The values carry the remote id, which changes when TryStartLiveGroup
		/// re-creates the group.
		/// </summary>
		private readonly Dictionary<Guid, LiveDataGroupInfo> _liveDataGroupInfo = new Dictionary<Guid, LiveDataGroupInfo>();
	}
}
