/*
 * Shows the live states of a server's active configuration in a StateListControl. Selecting a
 * server through SystemManagerNodes runs SetServer through MonitoredTask. SetServer drops the old
 * server's live group and connection handler, then subscribes for the new server.
 * SubscribeLiveStates registers every state entity identifier in a new live group on the server's
 * states provider and listens for LiveStatesReceived. OnLiveStateNotified applies additions and
 * updates to the list. When the bound, connected server's connection state starts to change, the
 * live group is stopped and the list is cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Server;

using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

public class ServerStatusPane : SystemManagerNodePane
{
	/// <summary>
	/// Lazily created single descriptor that gives the pane its title and sort position 10, and
	/// builds new instances.
	/// </summary>
	internal class Descriptor : BasePaneDescriptor
	{
		private static Descriptor m_instance;

		public static Descriptor Instance => m_instance ?? (m_instance = new Descriptor());

		public override int SortIndex => 10;

		private Descriptor()
			: base(EmbeddedStrings.Get(8450))
		{
		}

		public override SystemManagerNodePane CreateInstance()
		{
			return new ServerStatusPane();
		}
	}

	/// <summary>
	/// Static, so it is shared by all instances of this pane.
	/// </summary>
	private static readonly object m_lock = new object();

	private static readonly Logger _logger = LoggerProvider.GetLogger(EmbeddedStrings.Get(9886));

	private ServerNode m_serverNode;

	private IEnumerable<ILantariaStateEntity> m_stateEntities;

	private IStatesProvider m_statesProvider;

	/// <summary>
	/// Id returned by AddLiveGroup; UnsubscribeLiveStates uses it later to stop and remove the same
	/// group.
	/// </summary>
	private Guid m_liveStateGroupId;

	private IContainer components;

	private StateListControl m_stateList;

	public override IPaneDescriptor PaneType => Descriptor.Instance;

	public override ISystemManagerNode[] SystemManagerNodes
	{
		get
		{
			lock (m_lock)
			{
				return (m_serverNode != null) ? new ISystemManagerNode[1] { m_serverNode } : new ISystemManagerNode[0];
			}
		}
		set
		{
			if (value.Length > 1)
			{
				throw new ArgumentException();
			}
			lock (m_lock)
			{
				if (value.Length == 0)
				{
					if (m_serverNode != null)
					{
						SetServer(null);
					}
					return;
				}
				ServerNode serverNode = value[0] as ServerNode;
				// Compares with Equals rather than by reference. A non-ServerNode entry becomes
				// null, and that is a change only if a server is currently bound.
				if ((serverNode == null && m_serverNode != null) || (serverNode != null && !serverNode.Equals(m_serverNode)))
				{
					// Changing to a new server goes through MonitoredTask, while clearing calls
					// SetServer directly.
					MonitoredTask.ExecuteTask(delegate
					{
						SetServer(serverNode);
					}, EmbeddedStrings.Get(8480));
				}
			}
		}
	}

	public ServerStatusPane()
	{
		InitializeComponent();
	}

	public void RefreshContent()
	{
	}

	/// <summary>
	/// Both steps test the same ServerDataInterface condition, so the handler and live group are
	/// removed only for a node that could have received them.
	/// </summary>
	private void SetServer(ServerNode serverNode)
	{
		if (m_serverNode?.ServerDataInterface != null)
		{
			m_serverNode.ConnectionStateChanging -= OnServerNodeConnectionStateChanging;
			UnsubscribeLiveStates();
		}
		m_serverNode = serverNode;
		if (m_serverNode?.ServerDataInterface != null)
		{
			SubscribeLiveStates(m_serverNode.ServerDataInterface);
			m_serverNode.ConnectionStateChanging += OnServerNodeConnectionStateChanging;
		}
	}

	/// <summary>
	/// A null interface throws. A disconnected server returns before any subscription, leaving
	/// m_statesProvider unchanged.
	/// </summary>
	private void SubscribeLiveStates(IServerDataInterface serverDataInterface)
	{
		if (serverDataInterface == null)
		{
			throw new ArgumentNullException(EmbeddedStrings.Get(8443));
		}
		if (!serverDataInterface.IsConnected)
		{
			return;
		}
		try
		{
			// The list is hidden while the group is built, and the finally block shows it again
			// even if setup fails.
			this.InvokeIfRequired(delegate
			{
				m_stateList.Visible = false;
			});
			LantariaConfiguration configuration = serverDataInterface.ConfigurationProvider.GetActiveConfiguration(out var _, out var _);
			if (configuration != null)
			{
				m_stateEntities = configuration.GetStateEntities();
				// With no state entities, no provider is stored and no group is created.
				if (m_stateEntities.Any())
				{
					m_statesProvider = serverDataInterface.StatesProvider;
					ILantariaStateEntityIdentifier[] array = m_stateEntities.Select((ILantariaStateEntity e) => e.Identifier).ToArray();
					m_liveStateGroupId = m_statesProvider.AddLiveGroup();
					m_statesProvider.AddLiveIdentifiers(m_liveStateGroupId, array);
					// The handler is attached before the group is started, so notifications sent
					// once it starts reach the list.
					m_statesProvider.LiveStatesReceived += OnLiveStateNotified;
					if (!m_statesProvider.TryStartLiveGroup(m_liveStateGroupId, true))
					{
						// A failed start is only logged; the group, identifiers and handler remain
						// registered.
						_logger.Error(EmbeddedStrings.Get(8403));
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Any failure is logged, then surfaced as an ApplicationException carrying a localized
			// message; the list is still made visible by the finally block.
			_logger.Error(ex);
			throw new ApplicationException(Resources.LiveStateSubscriptionError);
		}
		finally
		{
			this.InvokeIfRequired(delegate
			{
				m_stateList.Visible = true;
			});
		}
	}

	private void UnsubscribeLiveStates()
	{
		// The provider is contacted only if one was stored and it is still connected; stopping,
		// removing and clearing m_statesProvider happen together in the monitored task.
		if (m_statesProvider != null && m_statesProvider.IsConnected)
		{
			MonitoredTask.ExecuteTask(delegate
			{
				if (!m_statesProvider.TryStopLiveGroup(m_liveStateGroupId))
				{
					_logger.Error(EmbeddedStrings.Get(9760));
				}
				m_statesProvider.RemoveLiveGroup(m_liveStateGroupId);
				m_statesProvider = null;
			}, EmbeddedStrings.Get(8336));
		}
		// The list is cleared on the UI thread whether or not the provider was contacted.
		this.InvokeIfRequired(delegate
		{
			m_stateList.StateItems.Clear();
		});
	}

	private void OnLiveStateNotified(object sender, LiveStatesReceivedEventArgs args)
	{
		foreach (StateItemNotification stateItemNotification in args.StateItemNotifications)
		{
			ILantariaStateItem item = stateItemNotification.Item;
			switch (stateItemNotification.NotificationInformation.NotificationType)
			{
			case LantariaItemNotificationType.Addition:
				// An addition is stored through SetUniqueStateItem.
				m_stateList.StateItems.SetUniqueStateItem(item);
				break;
			case LantariaItemNotificationType.Update:
				// Updates replace only items already in the list; an update for an unseen
				// identifier is dropped.
				if (m_stateList.StateItems.ContainsKey(item.Identifier))
				{
					m_stateList.StateItems[item.Identifier] = item;
				}
				break;
			case LantariaItemNotificationType.Deletion:
				break;
			}
		}
	}

	private void OnServerNodeConnectionStateChanging(object sender, EventArgs e)
	{
		if (sender is ServerNode serverNode)
		{
			lock (m_lock)
			{
				// Acts only for the bound server, and only while it still reports Connected, which
				// is the state being left.
				if (serverNode.Equals(m_serverNode) && m_serverNode.Connected)
				{
					UnsubscribeLiveStates();
				}
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		m_stateList = new StateListControl();
		SuspendLayout();
		m_stateList.Dock = DockStyle.Fill;
		m_stateList.Location = new Point(0, 0);
		m_stateList.Name = EmbeddedStrings.Get(8312);
		m_stateList.Size = new Size(737, 545);
		m_stateList.TabIndex = 0;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(m_stateList);
		Name = EmbeddedStrings.Get(8228);
		Size = new Size(737, 545);
		Text = EmbeddedStrings.Get(9901);
		ResumeLayout(false);
	}
}
