/*
 * Shows the details of one OPC server node in labels and keeps them current. Assigning
 * SystemManagerNodes with zero or one node goes through SetServer. SetServer unbinds any previous
 * node by detaching its state-changed handler and blanking the labels, then binds the new node by
 * attaching the handler and filling the labels. The handler refreshes the labels when an event for
 * this node's application name reports the Added state.
 */
using System;

using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties;
using ch.AlraBex.Lantaria.HostService.Definition;
using ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Panes
{
  using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties.Resources;
    public partial class OpcServerPane : SystemManagerNodePane
    {
        #region Members

        /// <summary>
        /// Static, so one lock is shared by every pane instance; it guards reads and writes of
        /// m_serverNode through the property.
        /// </summary>
        private static readonly object m_lock = new object();

        private OpcServerNode m_serverNode;

        #endregion

		#region Construction

		public OpcServerPane()
		{
			InitializeComponent();
		}

		#endregion

		#region Overrides of PaneBase

		public override ISystemManagerNode[] SystemManagerNodes
		{
			get
			{
				lock (m_lock)
				{
					if (m_serverNode == null)
					{
						return new ISystemManagerNode[0];
					}

					return new ISystemManagerNode[] { m_serverNode };
				}
			}
			set
			{
				// Two or more nodes are rejected before the lock is taken, so the bound node stays
				// unchanged.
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
					}
					else
					{
						var node = value[0] as OpcServerNode;

						// Rebinds only on a real change. An entry that is not an OpcServerNode
						// clears a bound node, and an equal node is left bound without reattaching
						// the handler.
						if ((node == null && m_serverNode != null) || (node != null && !node.Equals(m_serverNode)))
						{
							SetServer(node);
						}
					}
				}
			}
		}

		public override IPaneDescriptor PaneType
		{
			get { return Descriptor.Instance; }
		}

		#endregion

		#region Methods

		private void SetServer(OpcServerNode serverNode)
		{
			// Unbinding must come before the field is replaced, because UnbindServer reads the old
			// node's provider to detach the handler.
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

			m_lblLiveDataAccessApplicationIdValue.Text = string.Empty;
			m_lblHistoricalDataAccessApplicationIdValue.Text = string.Empty;
			m_lblApplicationNameValue.Text = string.Empty;
			m_lblDatabaseFileValue.Text = string.Empty;
			m_lblOpcServerNameValue.Text = string.Empty;
			m_lblStatusValue.Text = string.Empty;
		}

		private void BindServer()
		{
			m_serverNode.ServerManagementProvider.ServerStateChanged += OnServerStateChanged;

			SetValues();
		}

		private void OnServerStateChanged(IOpcServerManagementProvider sender, OpcServerStateChangedEventArgs args)
		{
			if (m_serverNode != null)
			{
				if (args.ApplicationName == m_serverNode.OpcServerDescription.ApplicationName &&
					args.RegistrationState == OpcServerRegistrationState.Added)
				{
					// Updates the UI.
					SetValues();
				}
			}
		}

		private void SetValues()
		{
			// State events can arrive off the UI thread. BeginInvoke queues this same method on
			// the UI thread and returns at once, so the queued call runs the null check again in
			// case the node was cleared meanwhile.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(SetValues));

				return;
			}

			if (m_serverNode == null)
			{
				return;
			}

			// A Guid.Empty id is shown as the localized not-available text instead of a row of
			// zeros.
			m_lblLiveDataAccessApplicationIdValue.Text = m_serverNode.OpcServerDescription.LiveDataAccessApplicationId == Guid.Empty ? Resources.NotAvailable : m_serverNode.OpcServerDescription.LiveDataAccessApplicationId.ToString();
			m_lblHistoricalDataAccessApplicationIdValue.Text = m_serverNode.OpcServerDescription.HistoricalDataAccessApplicationId == Guid.Empty ? Resources.NotAvailable : m_serverNode.OpcServerDescription.HistoricalDataAccessApplicationId.ToString();
			m_lblApplicationNameValue.Text = m_serverNode.OpcServerDescription.ApplicationName;
			m_lblDatabaseFileValue.Text = m_serverNode.OpcServerDescription.ServerDatabaseFileName;
			m_lblOpcServerNameValue.Text = m_serverNode.OpcServerDescription.ServerName;
			m_lblStatusValue.Text = m_serverNode.OpcServerDescription.State.ToLocalizedString();
		}

		#endregion
	}
}
