/*
 * Shows the status of up to two relays of a module, one RelayStatusControl row each, and works out
 * the height the control needs. Setting Module fills a map from each active relay with id 0 or 1
 * to its row. Setting ModuleController subscribes to that controller's relay status events, which
 * find the relay's row in the map and update it on the main thread. Events for relays not in the
 * map are ignored, so Module and ModuleController can be set in either order. Dispose clears the
 * map and unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;
using ch.AlraBex.Lantaria.Client.Scope;

#pragma warning disable 1591 // Compiler warning (level 4): 'missing XML comment for publicly visible type or member'

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xmsi

{
	/// <summary>
	/// Shows the RelaysStatus of a Module
	/// </summary>
	public class RelaysStatusControl : XtraUserControl
    {
		#region public properties

		/// <summary>
		/// Gets the calculated hight.
		/// </summary>
		public int CalculatedHeight { get; private set; }

        /// <summary>
        /// Gets or sets the module controller.
        /// </summary>
        public XmsiModuleDocumentController ModuleController
        {
            get
            {
                return m_moduleController;
            }

            set
            {
                if (m_moduleController != null)
                {
                    // Unsubscribe from the old controller so it no longer updates this control
                    // after being replaced.
                    m_moduleController.RelayStatusChanged -= OnRelayStatusChanged;
                }

                m_moduleController = value;

                // A null controller, or one with no data interface or without state support,
                // leaves the control disabled.
                Enabled = m_moduleController?.DataInterface != null && m_moduleController.DataInterface.IsStatesSupported;

                if (m_moduleController != null)
                {
                    m_moduleController.RelayStatusChanged += OnRelayStatusChanged;
                }
            }
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
		public DmsXmsiModule Module
		{
			get
			{
				return m_module;
			}

			set
			{
				m_module = value;

                // Empty the map before refilling it so status events for the previous module's
                // relays find no row.
                m_controlByRelay.Clear();

                if (m_module != null)
				{
					// Start with border insets
					int calculatedHeight = this.Margin.Bottom + this.Margin.Top + m_tlpMainLayout.Margin.Bottom + m_tlpMainLayout.Margin.Top;

					// The query is lazy, so Count() and the foreach each run it again over the
					// module's relays.
					var relays = m_module.Relays.OfType<DmsRelay>().Where(lf => lf.IsActive);

                    // Example: with no active relay the label takes one row, giving the margins
                    // plus 20; with two relays it is the margins plus 40.
                    if (relays.Count() == 0)
                    {
                        m_lblNoRelay.Visible = true;

                        calculatedHeight += ROW_HEIGHT;
                    }
                    else
                    {
                        m_lblNoRelay.Visible = false;
                    }

                    calculatedHeight += ROW_HEIGHT * relays.Count();


					// Reset both rows so a row the new module does not use shows no relay.
					m_lfctlRelay1.Relay = null;
					m_lfctlRelay2.Relay = null;

                    foreach (DmsRelay relay in relays)
					{
                        RelayStatusControl lfctlRelay;

                        switch (relay.RelayId)
						{
                            case 0:
                                lfctlRelay = m_lfctlRelay1;
                                break;
                            case 1:
                                lfctlRelay = m_lfctlRelay2;
                                break;
                            // Ids other than 0 and 1 have no row, so they are neither shown nor
                            // mapped.
                            default:
                                // Should not happen
                                continue;
                        };

                        lfctlRelay.Relay = relay;
                        // Dictionary.Add throws if the same relay object comes twice.
                        m_controlByRelay.Add(relay, lfctlRelay);
                    }

                    CalculatedHeight = calculatedHeight;
				}
			}
		}

        #endregion

        #region constructor and destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public RelaysStatusControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            m_controlByRelay.Clear();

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

        #endregion

        #region private methods

        private void OnRelayStatusChanged(IDocumentController sender, RelayStateChangeEventArgs args)
        {
            // The event may be raised off the UI thread, so the row is updated through
            // BeginInvokeInMainThread.
            if (m_controlByRelay.TryGetValue(args.Relay, out RelayStatusControl lfControl))
            {
                this.BeginInvokeInMainThread(() =>
                {
                    lfControl.Status = args.RelayStatus;
                });
            }
        }

		#endregion

		#region Windows Form Designer generated code

		private IContainer components = null;
		private TableLayoutPanel m_tlpMainLayout;
		private RelayStatusControl m_lfctlRelay1;
		private RelayStatusControl m_lfctlRelay2;
		private LabelControl m_lblNoRelay;

		/// <summary>
		/// Matches the fixed 20-pixel height given to each relay row.
		/// </summary>
		private const int ROW_HEIGHT = 20;
		#endregion

		#region private members
        private readonly Dictionary<DmsRelay, RelayStatusControl> m_controlByRelay = new Dictionary<DmsRelay, RelayStatusControl>();
        private XmsiModuleDocumentController m_moduleController;
        private DmsXmsiModule m_module;
		#endregion

		#region InitializeComponent

		private void InitializeComponent()
		{
            this.m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblNoRelay = new DevExpress.XtraEditors.LabelControl();
            this.m_lfctlRelay1 = new RelayStatusControl();
            this.m_lfctlRelay2 = new RelayStatusControl();
            this.m_tlpMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tlpMainLayout
            // 
            this.m_tlpMainLayout.BackColor = System.Drawing.Color.Transparent;
            this.m_tlpMainLayout.ColumnCount = 1;
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainLayout.Controls.Add(this.m_lblNoRelay, 0, 2);
            this.m_tlpMainLayout.Controls.Add(this.m_lfctlRelay1, 0, 0);
            this.m_tlpMainLayout.Controls.Add(this.m_lfctlRelay2, 0, 1);
            this.m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMainLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tlpMainLayout.Name = "m_tlpMainLayout";
            this.m_tlpMainLayout.RowCount = 4;
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainLayout.Size = new System.Drawing.Size(320, 78);
            this.m_tlpMainLayout.TabIndex = 1;
            // 
            // m_lblNoRelay
            // 
            this.m_lblNoRelay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblNoRelay.Location = new System.Drawing.Point(3, 43);
            this.m_lblNoRelay.Name = "m_lblNoRelay";
            this.m_lblNoRelay.Size = new System.Drawing.Size(40, 13);
            this.m_lblNoRelay.TabIndex = 18;
            this.m_lblNoRelay.Text = "No Relay";
            // 
            // m_lfctlRelay1
            // 
            this.m_lfctlRelay1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_lfctlRelay1.Appearance.Options.UseBackColor = true;
            this.m_lfctlRelay1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lfctlRelay1.Location = new System.Drawing.Point(0, 0);
            this.m_lfctlRelay1.Margin = new System.Windows.Forms.Padding(0);
            this.m_lfctlRelay1.MaximumSize = new System.Drawing.Size(0, 20);
            this.m_lfctlRelay1.MinimumSize = new System.Drawing.Size(0, 20);
            this.m_lfctlRelay1.Name = "m_lfctlRelay1";
            this.m_lfctlRelay1.Relay = null;
            this.m_lfctlRelay1.Size = new System.Drawing.Size(320, 20);
            this.m_lfctlRelay1.TabIndex = 16;
            // 
            // m_lfctlRelay2
            // 
            this.m_lfctlRelay2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_lfctlRelay2.Appearance.Options.UseBackColor = true;
            this.m_lfctlRelay2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lfctlRelay2.Location = new System.Drawing.Point(0, 20);
            this.m_lfctlRelay2.Margin = new System.Windows.Forms.Padding(0);
            this.m_lfctlRelay2.MaximumSize = new System.Drawing.Size(0, 20);
            this.m_lfctlRelay2.MinimumSize = new System.Drawing.Size(0, 20);
            this.m_lfctlRelay2.Name = "m_lfctlRelay2";
            this.m_lfctlRelay2.Relay = null;
            this.m_lfctlRelay2.Size = new System.Drawing.Size(320, 20);
            this.m_lfctlRelay2.TabIndex = 17;
            // 
            // RelaysStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMainLayout);
            this.Name = "RelaysStatusControl";
            this.Size = new System.Drawing.Size(320, 78);
            this.m_tlpMainLayout.ResumeLayout(false);
            this.m_tlpMainLayout.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
#pragma warning restore 1591
