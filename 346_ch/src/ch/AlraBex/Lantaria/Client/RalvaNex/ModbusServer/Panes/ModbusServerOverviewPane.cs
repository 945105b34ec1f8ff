/*
 * Shows the details of at most one Modbus server node in read-only labels. Assigning
 * SystemManagerNodes swaps the node through SetServer. SetServer first unbinds the old node, which
 * detaches its state handler and blanks the labels, then binds the new one, which attaches the
 * handler and fills the labels. A state-change event for the same instance name with an Added
 * state refills the labels on the UI thread.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.HostService.Definition;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Panes
{
  public partial class ModbusServerOverviewPane : SystemManagerNodePane
  {
    #region Construction

    public ModbusServerOverviewPane()
    {
      InitializeComponent();
    }

    #endregion

    #region Run-time

    /// <summary>
    /// Static, so every pane instance shares this one lock.
    /// </summary>
    private static readonly object m_lock = new object();
    private ModbusServerNode m_serverNode;

    public override ISystemManagerNode[] SystemManagerNodes
    {
      get
      {
        lock (m_lock)
        {
          return (m_serverNode == null)
            ? (new ISystemManagerNode[] { })
            : (new ISystemManagerNode[] { m_serverNode });
        }
      }
      set
      {
        // A pane shows a single server, so two or more nodes throw ArgumentException.
        if (value.Length > 1)
        {
          throw new ArgumentException();
        }
        lock (m_lock)
        {
          if (value.Length == 0)
          {
            //// No nodes: reset the node
            if (m_serverNode != null)
            {
              SetServer(null);
            }
            return;
          }

          //// Trying to select a different node so we clear the selection first to make sure
          //// that all bindings are correctly unbound.
          var node = value[0] as ModbusServerNode;
          // Switches only when the node actually changes. A null or non-Modbus entry clears a
          // current node, and a node equal to the current one leaves the bindings untouched. With
          // old A and new null, SetServer(null) runs; with old null and new null, nothing happens.
          if ((node == null && m_serverNode != null)
              || ((node != null) && node.Equals(m_serverNode) == false))
          {
            SetServer(node);
          }
        }
      }
    }

    /// <summary>
    /// The order is required: UnbindServer reads m_serverNode to detach the handler, so it must run
    /// before the field is overwritten.
    /// </summary>
    private void SetServer(ModbusServerNode serverNode)
    {
      if (m_serverNode != null)
      {
        UnbindServer();
      }
      m_serverNode = serverNode;
      if (m_serverNode != null)
      {
        BindServer();
      }
    }

    private void UnbindServer()
    {
      m_serverNode.ServerManagementProvider.ServerStateChanged -= OnServerStateChanged;

      m_lblModbusServerNameValue.Text = string.Empty;
      m_lblProjectLocationValue.Text = string.Empty;
      m_lblDatabaseFileValue.Text = string.Empty;
      m_lblStartupModeValue.Text = string.Empty;
      m_lblConfigurationFileValue.Text = string.Empty;
      m_lblStatusValue.Text = string.Empty;
    }

    private void BindServer()
    {
      m_serverNode.ServerManagementProvider.ServerStateChanged += OnServerStateChanged;

      SetValues();
    }

    private void OnServerStateChanged(IModbusServerManagementProvider sender, ModbusServerStateChangedEventArgs args)
    {
      // Events for other instance names or other registration states are ignored.
      if (m_serverNode != null
        && args.ServerDescription.InstanceName == m_serverNode.ModbusServerDescription.InstanceName
        && args.RegistrationState == ModbusServerRegistrationState.Added)
      {
        SetValues();
      }
    }

    private void SetValues()
    {
      // Events may arrive off the UI thread, so the method reposts itself asynchronously. The node
      // is read again when the reposted call runs, and it may be null by then.
      if (this.InvokeRequired)
      {
        BeginInvoke(new Action(SetValues));
        return;
      }

      if (m_serverNode == null)
      {
        return;
      }

      m_lblModbusServerNameValue.Text = m_serverNode.ModbusServerDescription.InstanceName;
      m_lblProjectLocationValue.Text = m_serverNode.ModbusServerDescription.ProjectLocation;
      m_lblDatabaseFileValue.Text = m_serverNode.ModbusServerDescription.DatabaseFileName;
      m_lblStartupModeValue.Text = m_serverNode.ModbusServerDescription.StartMode.ToLocalizedString();
      // Only the file name is shown; the directory part is dropped.
      m_lblConfigurationFileValue.Text = Path.GetFileName(m_serverNode.ModbusServerDescription.SystemConfigurationFile);
      m_lblStatusValue.Text = m_serverNode.ModbusServerDescription.State.ToLocalizedString();
    }

    #endregion

    #region Pane type
    public override IPaneDescriptor PaneType
    {
      get { return Descriptor.Instance; }
    }
    #endregion
  }
}
