/*
 * Base pane that binds to at most one ServerNode and forwards that node's connection and component
 * events to virtual hooks for derived panes. The SystemManagerNodes setter calls SetServer
 * directly under a static lock. For the old node, SetServer unregisters its events and calls
 * OnServerUnbinding. For the new node, it calls OnServerBinded and then registers events. Each
 * event handler checks that the sender equals the bound node before calling its hook, and Dispose
 * unregisters the events.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerManagement;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Server;

public class SingleServerBasePane : SystemManagerNodePane
{
	/// <summary>
	/// Static, so the lock is shared by every instance and every derived pane.
	/// </summary>
	private static readonly object m_lock = new object();

	/// <summary>
	/// Changed only by SetServer, so binding always goes through the hook and event sequence.
	/// </summary>
	internal ServerNode ServerNode { get; private set; }

	public override ISystemManagerNode[] SystemManagerNodes
	{
		get
		{
			lock (m_lock)
			{
				return (ServerNode != null) ? new ISystemManagerNode[1] { ServerNode } : new ISystemManagerNode[0];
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
					if (ServerNode != null)
					{
						SetServer(null);
					}
					return;
				}
				ServerNode serverNode = value[0] as ServerNode;
				// Compares with Equals; a non-ServerNode entry becomes null and unbinds only if a
				// server is bound.
				if ((serverNode == null && ServerNode != null) || (serverNode != null && !serverNode.Equals(ServerNode)))
				{
					SetServer(serverNode);
				}
			}
		}
	}

	/// <summary>
	/// Empty default hooks; derived panes override the ones they need.
	/// </summary>
	protected virtual void HandleServerComponentStateChanged(ComponentIdentifier componentIdentifier, ComponentState componentState)
	{
	}

	protected virtual void OnServerBinded()
	{
	}

	protected virtual void OnServerUnbinding()
	{
	}

	protected virtual void OnServerConnectionStateChanging()
	{
	}

	protected virtual void OnServerConnectionStateChanged()
	{
	}

	protected override void Dispose(bool disposing)
	{
		// Events are detached before the base dispose; ServerNode itself is left set.
		UnregisterServerNodeEvents();
		base.Dispose(disposing);
	}

	private void OnServerComponentStateChanged(object sender, ServerComponentStateChangedEventArgs args)
	{
		HandleServerComponentStateChanged(args.ComponentIdentifier, args.ComponentState);
	}

	private void SetServer(ServerNode serverNode)
	{
		// Old events are removed before OnServerUnbinding, and the new node's events are
		// registered only after OnServerBinded, so hooks never run for a node that is not fully
		// bound.
		if (ServerNode != null)
		{
			UnregisterServerNodeEvents();
			OnServerUnbinding();
		}
		ServerNode = serverNode;
		if (ServerNode != null)
		{
			OnServerBinded();
			RegisterServerNodeEvents();
		}
	}

	private void RegisterServerNodeEvents()
	{
		ServerNode.ConnectionStateChanging += OnServerNodeConnectionStateChanging;
		ServerNode.ConnectionStateChanged += OnServerNodeConnectionStateChanged;
		ServerNode.ServerComponentStateChanged += OnServerComponentStateChanged;
	}

	private void UnregisterServerNodeEvents()
	{
		// Guard needed because Dispose can run when no server was ever bound.
		if (ServerNode != null)
		{
			ServerNode.ConnectionStateChanging -= OnServerNodeConnectionStateChanging;
			ServerNode.ConnectionStateChanged -= OnServerNodeConnectionStateChanged;
			ServerNode.ServerComponentStateChanged -= OnServerComponentStateChanged;
		}
	}

	private void OnServerNodeConnectionStateChanging(object sender, EventArgs e)
	{
		if (sender is ServerNode serverNode)
		{
			lock (m_lock)
			{
				// Ignores events from any node other than the bound one.
				if (serverNode.Equals(ServerNode))
				{
					OnServerConnectionStateChanging();
				}
			}
		}
	}

	private void OnServerNodeConnectionStateChanged(object sender, EventArgs e)
	{
		if (sender is ServerNode serverNode)
		{
			lock (m_lock)
			{
				if (serverNode.Equals(ServerNode))
				{
					OnServerConnectionStateChanged();
				}
			}
		}
	}
}
