/*
 * Pairs a check box with a physical value box and gives forms three binding endpoints: one for the
 * check state and two for the value. While the check box is cleared, the box is editable and reads
 * and writes the enabled-value endpoint. While it is checked, the box is disabled and shows the
 * disabled-value endpoint, which never writes back. OnCheckedChanged switches endpoints by
 * detaching one before attaching the other. Each value endpoint caches the last value from its
 * source, so it can show current data again when it is reattached.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox
{
    public class LantariaEnablablePhysicalValueBox : XtraUserControl
    {
        /// <summary>
        /// Connects the check state to a source once its BindingSource and BindingPropertyName are
        /// set.
        /// </summary>
        [Browsable(false)]
        public IBindingConsumer EnabledBindableObj => m_enabledBindableObj;

        /// <summary>
        /// Drives the box while the check box is cleared; edits in the box flow back to this
        /// endpoint's source.
        /// </summary>
        [Browsable(false)]
        public IBindingConsumer EnabledPhysicalValueBindableObj => m_enabledPhysicalValueBindableObj;

        /// <summary>
        /// Passes through to the inner value box, which both value endpoints share.
        /// </summary>
        [Browsable(false)]
        public PhysicalQuantity PhysicalQuantity
        {
            get => m_lantariaPhysicalValueBox.Properties.PhysicalQuantity;
            set => m_lantariaPhysicalValueBox.Properties.PhysicalQuantity = value;
        }

        /// <summary>
        /// Drives the box while the check box is checked; it only reads from its source.
        /// </summary>
        [Browsable(false)]
        public IBindingConsumer DisabledPhysicalValueBindableObj => m_disabledPhysicalValueBindableObj;

        public string EnabledToolTip
        {
            get => m_toolTip.GetToolTip(m_ckbEnabled);
            set => m_toolTip.SetToolTip(m_ckbEnabled, value);
        }


        public bool HideAngleConventionPart
        {
            get => m_lantariaPhysicalValueBox.HideAngleConventionPart;
            set => m_lantariaPhysicalValueBox.HideAngleConventionPart = value;
        }


        public LantariaEnablablePhysicalValueBox()
        {
            InitializeComponent();

            m_enabledBindableObj = new EnabledBindable(this);
            m_enabledPhysicalValueBindableObj = new PhysicalValueBindable(this, false);
            m_disabledPhysicalValueBindableObj = new PhysicalValueBindable(this, true);

            // Both value endpoints start detached, so this call attaches the one that matches the
            // initial check state and the box has a driver from the start.
            OnCheckedChanged(this, EventArgs.Empty);

            Margin = new Padding(0);
        }


        /// <summary>
        /// The outgoing endpoint is detached first, which unhooks its handler and clears the box to
        /// null. Only then does the incoming endpoint show its cached value and hook in. In the
        /// reverse order the clear would land after the new value, erasing it, and the null could
        /// reach the writable endpoint's source.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e)
        {
            if (m_ckbEnabled.Checked)
            {
                m_enabledPhysicalValueBindableObj.Dissociate();
                m_disabledPhysicalValueBindableObj.Associate();
                m_lantariaPhysicalValueBox.Enabled = false;
            }
            else
            {
                m_disabledPhysicalValueBindableObj.Dissociate();
                m_enabledPhysicalValueBindableObj.Associate();
                m_lantariaPhysicalValueBox.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_tblMain = new System.Windows.Forms.TableLayoutPanel();
            m_ckbEnabled = new DevExpress.XtraEditors.CheckEdit();
            m_toolTip = new DevExpress.Utils.ToolTipController();
            m_lantariaPhysicalValueBox = new AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            m_tblMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_ckbEnabled.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tblMain
            // 
            m_tblMain.ColumnCount = 2;
            m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblMain.Controls.Add(m_ckbEnabled, 0, 0);
            m_tblMain.Controls.Add(m_lantariaPhysicalValueBox, 1, 0);
            m_tblMain.Dock = DockStyle.Fill;
            m_tblMain.Location = new System.Drawing.Point(0, 0);
            m_tblMain.Margin = new Padding(0);
            m_tblMain.Name = "m_tblMain";
            m_tblMain.RowCount = 1;
            m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblMain.Size = new System.Drawing.Size(568, 24);
            m_tblMain.TabIndex = 1;
            // 
            // m_ckbEnabled
            // 
            m_ckbEnabled.Dock = DockStyle.Fill;
            m_ckbEnabled.Location = new System.Drawing.Point(3, 3);
            m_ckbEnabled.Name = "m_ckbEnabled";
            m_ckbEnabled.Properties.AutoHeight = false;
            m_ckbEnabled.Properties.AutoWidth = true;
            m_ckbEnabled.Properties.Caption = "";
            m_ckbEnabled.Size = new System.Drawing.Size(19, 18);
            m_ckbEnabled.TabIndex = 0;
            m_ckbEnabled.ToolTip = "Enable override";
            m_ckbEnabled.ToolTipController = m_toolTip;
            m_ckbEnabled.CheckedChanged += OnCheckedChanged;
            // 
            // m_lantariaPhysicalValueBox
            // 
            m_lantariaPhysicalValueBox.Dock = DockStyle.Fill;
            m_lantariaPhysicalValueBox.Location = new System.Drawing.Point(27, 3);
            m_lantariaPhysicalValueBox.Margin = new Padding(2, 3, 3, 1);
            m_lantariaPhysicalValueBox.Name = "m_lantariaPhysicalValueBox";
            m_lantariaPhysicalValueBox.ReadOnly = false;
            m_lantariaPhysicalValueBox.Size = new System.Drawing.Size(538, 20);
            m_lantariaPhysicalValueBox.TabIndex = 1;
            // 
            // LantariaEnablablePhysicalValueBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tblMain);
            Name = "LantariaEnablablePhysicalValueBox";
            Size = new System.Drawing.Size(568, 24);
            m_tblMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_ckbEnabled.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private readonly EnabledBindable m_enabledBindableObj;
        private readonly PhysicalValueBindable m_enabledPhysicalValueBindableObj;
        private readonly PhysicalValueBindable m_disabledPhysicalValueBindableObj;

        private System.ComponentModel.IContainer components;

        private TableLayoutPanel m_tblMain;
        private CheckEdit m_ckbEnabled;
        private DevExpress.Utils.ToolTipController m_toolTip;

        private Controls.PhysicalValueBox.LantariaPhysicalValueBox m_lantariaPhysicalValueBox;


        /// <summary>
        ///     EnabledBindable implemented as an internal class to hide inherited members of
        ///     the XtraUserControl from the IDE editor.
        /// </summary>
        private class EnabledBindable : IBindingConsumer, IDisposable
        {
            public string BindingPropertyName
            {
                get => m_bridge.PropertyName;
                set => m_bridge.PropertyName = value;
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public IBindingSource BindingSource
            {
                get => m_bridge.Source;
                set => m_bridge.Source = value;
            }


            /// <summary>
            /// Links the check box and the bridge in both directions: a source change sets Checked,
            /// and a toggle writes the new state to the bridge. This handler is added after the
            /// designer's OnCheckedChanged, so the value endpoints are already switched when the
            /// bridge gets the state.
            /// </summary>
            public EnabledBindable(LantariaEnablablePhysicalValueBox control)
            {
                m_bridge = new BindingBridge<bool>();
                m_bridge.ValueChanged += OnBridgeValueChanged;

                m_control = control;
                m_control.m_ckbEnabled.CheckedChanged += OnEnableCheckedChanged;
            }


            public void Dispose()
            {
                m_control.m_ckbEnabled.CheckedChanged -= OnEnableCheckedChanged;
                m_bridge.ValueChanged -= OnBridgeValueChanged;
            }


            private void OnBridgeValueChanged(BindingBridge<bool> sender, EventArgs<bool> args)
            {
                m_control.m_ckbEnabled.Checked = args.Data;
            }


            private void OnEnableCheckedChanged(object sender, EventArgs e)
            {
                m_bridge.Value = m_control.m_ckbEnabled.Checked;
            }


            private readonly LantariaEnablablePhysicalValueBox m_control;
            private readonly BindingBridge<bool> m_bridge;
        }

        /// <summary>
        ///     PhysicalValueBindable implemented as an internal class to hide inherited members of
        ///     the XtraUserControl from the IDE editor.
        /// </summary>
        private class PhysicalValueBindable : IBindingConsumer, IDisposable
        {
            public string BindingPropertyName
            {
                get => m_bridge.PropertyName;
                set => m_bridge.PropertyName = value;
            }

            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public IBindingSource BindingSource
            {
                get => m_bridge.Source;
                set => m_bridge.Source = value;
            }


            /// <summary>
            /// With isReadonly true the endpoint is one-way: source values reach the box, but box
            /// edits never reach the bridge.
            /// </summary>
            public PhysicalValueBindable(LantariaEnablablePhysicalValueBox control, bool isReadonly)
            {
                m_bridge = new BindingBridge<PhysicalValue>();
                m_bridge.ValueChanged += OnBridgeValueChanged;

                m_control = control;
                m_isReadonly = isReadonly;
            }


            /// <summary>
            /// Puts the cached value in the box before hooking ValueChanged, so showing it is not
            /// echoed into the bridge; calls do nothing while already attached.
            /// </summary>
            public void Associate()
            {
                if (!m_associated)
                {
                    m_associated = true;
                    m_control.m_lantariaPhysicalValueBox.Value = m_value;
                    m_control.m_lantariaPhysicalValueBox.ValueChanged += OnPhysicalValueChanged;
                }
            }


            /// <summary>
            /// Unhooks before clearing the box, so the null is not written to this endpoint's
            /// source.
            /// </summary>
            public void Dissociate()
            {
                if (m_associated)
                {
                    m_associated = false;
                    m_control.m_lantariaPhysicalValueBox.ValueChanged -= OnPhysicalValueChanged;
                    m_control.m_lantariaPhysicalValueBox.Value = null;
                }
            }


            public void Dispose()
            {
                Dissociate();
                m_bridge.ValueChanged -= OnBridgeValueChanged;
            }


            /// <summary>
            /// Caches every value, even while detached, so reattaching shows the latest source
            /// value; the box changes only while attached.
            /// </summary>
            private void OnBridgeValueChanged(BindingBridge<PhysicalValue> sender, EventArgs<PhysicalValue> args)
            {
                m_value = args.Data;

                if (m_associated)
                {
                    m_control.m_lantariaPhysicalValueBox.Value = m_value;
                }
            }


            private void OnPhysicalValueChanged(object sender, EventArgs args)
            {
                if (!m_isReadonly)
                {
                    m_bridge.Value = m_control.m_lantariaPhysicalValueBox.Value;
                }
            }


            private readonly LantariaEnablablePhysicalValueBox m_control;
            private readonly bool m_isReadonly;

            private readonly BindingBridge<PhysicalValue> m_bridge;

            /// <summary>
            /// Null until the bridge first raises ValueChanged.
            /// </summary>
            private PhysicalValue m_value;
            private bool m_associated;
        }
    }
}
