/*
 * Shows the status of up to two active relays of a module as fixed rows, and keeps each row in
 * step with relay status events from a controller. Setting Module binds relays with id 0 or 1 to
 * the two row controls and records which control shows which relay. Setting ModuleController
 * subscribes to status changes, which are looked up in that record and applied on the main thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xtran
{
	public class RelaysStatusControl : XtraUserControl
	{
		private const int ROW_HEIGHT = 20;

		public int CalculatedHeight { get; private set; }

		private XtranModuleDocumentController m_moduleController;

		private IContainer components;
		private TableLayoutPanel m_tlpMainLayout;
		private RelayStatusControl m_lfctlRelay1;
		private RelayStatusControl m_lfctlRelay2;
		private LabelControl m_lblNoRelay;

		public XtranModuleDocumentController ModuleController
		{
			get => m_moduleController;
			set
			{
				// Unsubscribes the previous controller so it can no longer update these rows.
				if (m_moduleController != null) { m_moduleController.RelayStatusChanged -= OnRelayStatusChanged; }
				m_moduleController = value;
				// The control is enabled only when the controller has a data interface that
				// supports states.
				Enabled = m_moduleController != null && m_moduleController.DataInterface != null && m_moduleController.DataInterface.IsStatesSupported;
				if (m_moduleController != null) { m_moduleController.RelayStatusChanged += OnRelayStatusChanged; }
			}
		}

		private DmsXtranModule m_module;

		public DmsXtranModule Module
		{
			get => m_module;
			set
			{
				m_module = value;
				// The mapping is cleared even for a null module, in which case CalculatedHeight
				// keeps its previous value.
				m_controlByRelay.Clear();
				if (m_module != null)
				{
					int height = Margin.Bottom + Margin.Top + m_tlpMainLayout.Margin.Bottom + m_tlpMainLayout.Margin.Top;

					var relays = m_module.Relays.OfType<DmsRelay>().Where(lf => lf.IsActive);
					if (relays.Count() == 0)
					{
						m_lblNoRelay.Visible = true;
						height += ROW_HEIGHT;
					}
					else
					{
						m_lblNoRelay.Visible = false;
					}

					// Each active relay adds one row: with two relays, height is the margins plus
					// 40; with none, the label row adds 20.
					height += ROW_HEIGHT * relays.Count();

					// Both rows are reset so that a row with no relay in the new module shows no
					// relay.
					m_lfctlRelay1.Relay = null;
					m_lfctlRelay2.Relay = null;

					foreach (var relay in relays)
					{
						Control control;
						switch (relay.RelayId)
						{
							case 0:
								control = m_lfctlRelay1;
								break;
							case 1:
								control = m_lfctlRelay2;
								break;
							default:
								// Relays with any other id get no row and receive no status
								// updates.
								continue;
						}
						((RelayStatusControl)control).Relay = relay;
						m_controlByRelay.Add(relay, (RelayStatusControl)control);
					}

					this.CalculatedHeight = height;
				}
			}
		}

		readonly Dictionary<DmsRelay, RelayStatusControl> m_controlByRelay = new Dictionary<DmsRelay, RelayStatusControl>();

		public RelaysStatusControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			m_controlByRelay.Clear();
			// Unsubscribing here stops the controller's event from holding and calling into a
			// disposed control.
			if (m_moduleController != null)
			{
				m_moduleController.RelayStatusChanged -= OnRelayStatusChanged;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void OnRelayStatusChanged(IDocumentController sender, RelayStateChangeEventArgs args)
		{
			// Status changes for relays not shown here are ignored.
			if (m_controlByRelay.TryGetValue(args.Relay, out RelayStatusControl? ctl)) { this.BeginInvokeInMainThread(() => ctl.Status = args.RelayStatus); }
		}

		private void InitializeComponent()
		{
			this.m_tlpMainLayout = new TableLayoutPanel();
			this.m_lblNoRelay = new LabelControl();
			this.m_lfctlRelay1 = new RelayStatusControl();
			this.m_lfctlRelay2 = new RelayStatusControl();
			this.m_tlpMainLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tlpMainLayout
			// 
			this.m_tlpMainLayout.BackColor = Color.Transparent;
			this.m_tlpMainLayout.ColumnCount = 1;
			this.m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.m_tlpMainLayout.Controls.Add(this.m_lblNoRelay, 0, 2);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlRelay1, 0, 0);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlRelay2, 0, 1);
			this.m_tlpMainLayout.Dock = DockStyle.Fill;
			this.m_tlpMainLayout.Location = new Point(0, 0);
			this.m_tlpMainLayout.Name = "";
			this.m_tlpMainLayout.RowCount = 4;
			this.m_tlpMainLayout.RowStyles.Add(new RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.m_tlpMainLayout.Size = new Size(320, 78);
			this.m_tlpMainLayout.TabIndex = 1;
			// 
			// m_lblNoRelay
			// 
			this.m_lblNoRelay.Anchor = AnchorStyles.Left;
			this.m_lblNoRelay.Location = new Point(3, 43);
			this.m_lblNoRelay.Name = "";
			this.m_lblNoRelay.Size = new Size(40, 13);
			this.m_lblNoRelay.TabIndex = 18;
			this.m_lblNoRelay.Text = "";
			// 
			// m_lfctlRelay1
			// 
			this.m_lfctlRelay1.Appearance.BackColor = Color.Transparent;
			this.m_lfctlRelay1.Appearance.Options.UseBackColor = true;
			this.m_lfctlRelay1.Dock = DockStyle.Fill;
			this.m_lfctlRelay1.Location = new Point(0, 0);
			this.m_lfctlRelay1.Margin = new Padding(0);
			this.m_lfctlRelay1.MaximumSize = new Size(0, ROW_HEIGHT);
			this.m_lfctlRelay1.MinimumSize = new Size(0, ROW_HEIGHT);
			this.m_lfctlRelay1.Name = "";
			this.m_lfctlRelay1.Relay = null;
			this.m_lfctlRelay1.Size = new Size(320, ROW_HEIGHT);
			this.m_lfctlRelay1.TabIndex = 16;
			// 
			// m_lfctlRelay2
			// 
			this.m_lfctlRelay2.Appearance.BackColor = Color.Transparent;
			this.m_lfctlRelay2.Appearance.Options.UseBackColor = true;
			this.m_lfctlRelay2.Dock = DockStyle.Fill;
			this.m_lfctlRelay2.Location = new Point(0, ROW_HEIGHT);
			this.m_lfctlRelay2.Margin = new Padding(0);
			this.m_lfctlRelay2.MaximumSize = new Size(0, ROW_HEIGHT);
			this.m_lfctlRelay2.MinimumSize = new Size(0, ROW_HEIGHT);
			this.m_lfctlRelay2.Name = "";
			this.m_lfctlRelay2.Relay = null;
			this.m_lfctlRelay2.Size = new Size(320, ROW_HEIGHT);
			this.m_lfctlRelay2.TabIndex = 17;
			// 
			// RelaysStatusControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.m_tlpMainLayout);
			this.Name = "";
			this.Size = new Size(320, 78);
			this.m_tlpMainLayout.ResumeLayout(false);
			this.m_tlpMainLayout.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
