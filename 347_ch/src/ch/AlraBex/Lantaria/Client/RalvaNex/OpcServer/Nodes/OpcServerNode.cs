/*
 * Represents one OPC server under a host node in the system manager tree, holding the server's
 * description and the provider that manages it. The constructor assigns the provider through the
 * ServerManagementProvider setter, which subscribes OnServerStateChanged to the provider's
 * ServerStateChanged event, and Dispose removes that subscription. When the event concerns this
 * node's application, the handler may reload the description and then signals that the action list
 * changed, so AvailableActions is rebuilt from the current description state. Login, logout and
 * password changes are passed straight on to the host node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Configure;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Publish;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Unpublish;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Panes;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties;
using ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Nodes
{
  using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties.Resources;
  internal class OpcServerNode : SystemManagerBaseNode, IAccessRightsNode, ISystemManagerNode, IDisposable
  {
    /// <summary>
    /// Gets the host node.
    /// </summary>
    public HostNode HostNode
    {
      get { return m_host; }
    }

    public OpcServerDescription OpcServerDescription
    {
      get { return m_description; }
    }

    /// <summary>
    /// Gets the server management provider.
    /// </summary>
    public IOpcServerManagementProvider ServerManagementProvider
    {
      get { return m_serverManagementProvider; }
      private set
      {
        // Skipping an equal value keeps the handler from being attached twice to the same
        // provider.
        if (m_serverManagementProvider != value)
        {
          // Detaching from the old provider before replacing it stops that provider from still
          // calling into this node after the swap.
          if (m_serverManagementProvider != null)
          {
            m_serverManagementProvider.ServerStateChanged -=
              OnServerStateChanged;
          }

          m_serverManagementProvider = value;

          if (m_serverManagementProvider != null)
          {
            m_serverManagementProvider.ServerStateChanged +=
              OnServerStateChanged;
          }
        }
      }
    }

    /// <summary>
    /// Gets the text of the node.
    /// </summary>
    public override string Text
    {
      get { return m_description.ServerName; }
    }

    /// <summary>
    /// Gets the icon of the node.
    /// </summary>
    public override Image Icon
    {
      get { return Resources.ServerIcon; }
    }

    /// <summary>
    /// Gets the node type.
    /// </summary>
    public override SystemManagerNodeType Type
    {
      get { return m_nodeType; }
    }

    /// <summary>
    /// Gets a list of all panes that can be viewed
    /// for the current node.
    /// </summary>
    public override IPaneDescriptor[] DisplayablePanes
    {
      get
      {
        var panes = new List<IPaneDescriptor>();

        // The server pane is listed only when a description is held; otherwise the node offers no
        // panes.
        if (m_description != null)
        {
          panes.Add(OpcServerPane.Descriptor.Instance);
        }

        return panes.ToArray();
      }
    }

    string IAccessRightsNode.Prefix
    {
      // Access-right prefixes come from the host node, so every server node under one host reports
      // the host's prefix.
      get { return ((IAccessRightsNode)m_host).Prefix; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="OpcServerNode"/> class.
    /// </summary>
    /// <param name="host">Host node.</param>
    /// <param name="description">Server description information.</param>
    /// <param name="provider">Server management provider.</param>
    public OpcServerNode(
      HostNode host,
      OpcServerDescription description,
      IOpcServerManagementProvider provider)
      : base(host)
    {
      if (host == null)
      {
        throw new ArgumentNullException("host");
      }

      if (description == null)
      {
        throw new ArgumentNullException("description");
      }

      m_host = host;
      m_description = description;

      // Assigning through the property rather than the field is what subscribes
      // OnServerStateChanged; a null provider throws before any subscription is made.
      ServerManagementProvider = provider
        ?? throw new ArgumentNullException(nameof(provider));
    }

    /// <summary>
    /// Gets a list of available actions (local host only).
    /// </summary>
    public override IActionDescriptor[] AvailableActions
    {
      get
      {
        var actions = new List<IActionDescriptor>();
        // Remote hosts get an empty action list.
        if (m_host.Host.IsLocalHost)
        {
          actions.Add(ConfigureServerAction.Descriptor.Instance);
          // A published server offers both Publish and Unpublish, any other state offers Publish
          // only, and Configure is offered in both cases; the state read here is the one refreshed
          // by OnServerStateChanged.
          if (m_description.State == OpcServerState.Published)
          {
            actions.Add(PublishAction.Descriptor.Instance);
            actions.Add(UnpublishAction.Descriptor.Instance);
          }
          else
          {
            actions.Add(PublishAction.Descriptor.Instance);
          }
        }

        return actions.ToArray();
      }
    }

    public void Dispose()
    {
      // Only the event handler is detached; the provider field keeps its reference.
      if (m_serverManagementProvider != null)
      {
        m_serverManagementProvider.ServerStateChanged -= OnServerStateChanged;
      }
    }

    public bool TryLogin(string username, string password)
    {
      // Credentials are checked by the host node, so this server node keeps no login state of its
      // own.
      return m_host.TryLogin(username, password);
    }

    public void Logout()
    {
      m_host.Logout();
    }

    public void ChangePassword(string username, string newPassword)
    {
      m_host.ChangePassword(username, newPassword);
    }

    /// <summary>
    /// Called when [server state changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The <see cref="ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement.OpcServerStateChangedEventArgs"/> instance containing the event data.</param>
    private void OnServerStateChanged(
      IOpcServerManagementProvider sender,
      OpcServerStateChangedEventArgs args)
    {
      // Events for other applications reported by the same provider are ignored.
      if (args.ApplicationName == m_description.ApplicationName)
      {
        // Only a Changed registration state reloads the description, but every matching event,
        // whatever its state, still raises the action-list notification below so AvailableActions
        // is read again.
        if (args.RegistrationState == OpcServerRegistrationState.Changed)
        {
          // refresh description
          var descriptions = m_serverManagementProvider.GetServersDescriptions();
          // With no descriptions returned the old description is kept; if some are returned but
          // none carries this application name, First throws InvalidOperationException out of the
          // handler.
          if (descriptions.Any())
          {
            m_description = descriptions.First(
              d => d.ApplicationName == args.ApplicationName);
          }
        }

        // notify active actions of node state change
        NotifyAvailableActionsChanged();
      }
    }

    private readonly HostNode m_host;
    private IOpcServerManagementProvider m_serverManagementProvider;
    private OpcServerDescription m_description;

    /// <summary>
    /// A single static node type instance is shared by every OpcServerNode.
    /// </summary>
    private static readonly SystemManagerNodeType m_nodeType =
      new SystemManagerNodeType("OpcServerManagement");
  }
}
