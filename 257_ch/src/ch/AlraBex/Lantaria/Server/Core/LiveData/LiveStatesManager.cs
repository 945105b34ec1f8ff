/*
 * Creates, tracks and removes live state groups, all bound to the data manager passed in. Group
 * ids must be unique, and the group list is locked on each access. Initialize and Uninitialize are
 * forwarded to every group, while start and stop do nothing. A group that reports a client
 * communication error is removed and disposed on a pool thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
	public class LiveStatesManager : CoreComponent, ILiveStatesManager
	{
		#region fields

		private readonly IDataManager _dataManager;
		/// <summary>
		/// Used as its own lock object by every member that touches it.
		/// </summary>
		private readonly List<LiveStatesGroup> _liveStatesGroups = new();

		#endregion

		#region creation and destruction

		public LiveStatesManager(IDataManager dataManager)
		{
			_dataManager = dataManager;
		}

		#endregion

		#region public Methods

		public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.LiveStatesManager;

		public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
		{
			ComponentIdentifierProvider.DataManager,
			ComponentIdentifierProvider.ConfigurationManager,
			ComponentIdentifierProvider.StatesCacheManager
		};

		public ILiveStatesGroup CreateGroup(Guid groupId, Func<ILiveStatesGroup, IEnumerable<StateItemNotification>, bool> sendStateNotifications)
		{
			lock (_liveStatesGroups)
			{
				// Rejects a reused id before the group is built, so the new group never registers
				// with the data manager.
				if (_liveStatesGroups.Any(g => g.GroupId == groupId))
				{
					throw new ArgumentException($"{groupId} is an already used group identifier", nameof(groupId));
				}

				var newGroup = new LiveStatesGroup(groupId, _dataManager, sendStateNotifications);
				// Subscribed so that a client that fails to receive a batch gets its group
				// removed.
				newGroup.ClientCommunicationError += OnLiveStatesGroupClientCommunicationError;
				_liveStatesGroups.Add(newGroup);
				return newGroup;
			}
		}

		public void RemoveGroup(ILiveStatesGroup liveStatesGroup)
		{
			lock (_liveStatesGroups)
			{
				// Only groups held in this list are handled; a second call for the same group, or
				// a foreign ILiveStatesGroup, does nothing.
				if (liveStatesGroup is LiveStatesGroup group && _liveStatesGroups.Remove(group))
				{
					// Unsubscribed before Dispose, so a late error from this group cannot queue
					// another removal.
					group.ClientCommunicationError -= OnLiveStatesGroupClientCommunicationError;
					group.Dispose();
				}
			}
		}
		#endregion

		#region Non-Public Methods

		protected override void OnInitialize()
		{
			lock (_liveStatesGroups)
			{
				foreach (var liveState in _liveStatesGroups)
				{
					liveState.Initialize();
				}
			}
		}

		protected override void OnUninitialize()
		{
			lock (_liveStatesGroups)
			{
				foreach (var liveState in _liveStatesGroups)
				{
					liveState.Uninitialize();
				}
			}
		}

		protected override bool OnStart()
		{
			return true;
		}

		protected override void OnStop()
		{
		}

		#endregion

		#region implementation

		/// <summary>
		/// Raised from the group's notifier thread. The removal runs on another thread, because the
		/// group's Dispose stops the group and joins the notifier thread.
		/// </summary>
		private void OnLiveStatesGroupClientCommunicationError(LiveStatesGroup sender, EventArgs args)
		{
			Task.Run(() => RemoveGroup(sender));
			// Logged right after the removal is queued, so it can appear before the group is
			// actually disposed.
			_logger.Warning("Client unreachable, state group deleted");
		}

		#endregion

		/// <summary>
		/// The logger used in the program
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveStatesManager));
	}
}
