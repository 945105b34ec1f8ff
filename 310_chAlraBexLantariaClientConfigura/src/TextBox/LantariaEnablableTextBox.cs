/*
 * Pairs a check box with a text editor and exposes three binding endpoints: the check state, a
 * writable text endpoint used while unchecked, and a read-only one used while checked.
 * OnCheckedChanged runs on every toggle and once from the constructor. It detaches the outgoing
 * text endpoint, attaches the incoming one and enables or disables the editor. Each text endpoint
 * keeps the last string from its source, so the editor shows that string as soon as the endpoint
 * takes over.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox
{
    public class LantariaEnablableTextBox : XtraUserControl
    {
        /// <summary>
        /// Binds the check box state in both directions.
        /// </summary>
        [Browsable(false)]
        public IBindingConsumer EnabledBindableObj => m_enabledBindableObj;

        /// <summary>
        /// Receives typed text while the check box is cleared.
        /// </summary>
        [Browsable(false)]
        public IBindingConsumer EnabledTextBindableObj => m_enabledTextBindableObj;

        /// <summary>
        /// Fills the disabled editor while the check box is checked and ignores its edits.
        /// </summary>
        [Browsable(false)]
        public IBindingConsumer DisabledTextBindableObj => m_disabledTextBindableObj;

        public string EnabledToolTip
        {
            get => m_toolTip.GetToolTip(m_ckbEnabled);
            set => m_toolTip.SetToolTip(m_ckbEnabled, value);
        }


        public LantariaEnablableTextBox()
        {
            InitializeComponent();

            m_enabledBindableObj = new EnabledBindable(this);
            m_enabledTextBindableObj = new TextBindable(this, false);
            m_disabledTextBindableObj = new TextBindable(this, true);

            // Neither text endpoint is attached yet; this applies the initial check state so one
            // of them fills the editor.
            OnCheckedChanged(this, EventArgs.Empty);

            Margin = new Padding(0);
        }


        /// <summary>
        /// Detaching first matters: Dissociate sets Text to empty, which raises TextChanged. Done
        /// after Associate, that would wipe the shown text and could send an empty string to the
        /// incoming endpoint's source.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e)
        {
            if (m_ckbEnabled.Checked)
            {
                m_enabledTextBindableObj.Dissociate();
                m_disabledTextBindableObj.Associate();
                m_txtText.Enabled = false;
            }
            else
            {
                m_disabledTextBindableObj.Dissociate();
                m_enabledTextBindableObj.Associate();
                m_txtText.Enabled = true;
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
            m_txtText = new DevExpress.XtraEditors.TextEdit();
            m_tblMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_ckbEnabled.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_txtText.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tblMain
            // 
            m_tblMain.ColumnCount = 2;
            m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblMain.Controls.Add(m_ckbEnabled, 0, 0);
            m_tblMain.Controls.Add(m_txtText, 1, 0);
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
            m_ckbEnabled.ToolTip = "Enable text override";
            m_ckbEnabled.ToolTipController = m_toolTip;
            m_ckbEnabled.CheckedChanged += OnCheckedChanged;
            // 
            // m_txtText
            // 
            m_txtText.Dock = DockStyle.Fill;
            m_txtText.Location = new System.Drawing.Point(27, 3);
            m_txtText.Margin = new Padding(2, 3, 3, 1);
            m_txtText.Name = "m_txtText";
            m_txtText.Properties.AutoHeight = false;
            m_txtText.Size = new System.Drawing.Size(538, 20);
            m_txtText.TabIndex = 1;
            // 
            // LantariaEnablableTextBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tblMain);
            Name = "LantariaEnablableTextBox";
            Size = new System.Drawing.Size(568, 24);
            m_tblMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_ckbEnabled.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_txtText.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private readonly EnabledBindable m_enabledBindableObj;
        private readonly TextBindable m_enabledTextBindableObj;
        private readonly TextBindable m_disabledTextBindableObj;

        private System.ComponentModel.IContainer components;

        private TableLayoutPanel m_tblMain;
        private CheckEdit m_ckbEnabled;
        private DevExpress.XtraEditors.TextEdit m_txtText;
        private DevExpress.Utils.ToolTipController m_toolTip;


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
            /// Its CheckedChanged handler is added after the designer's, so the text endpoints have
            /// been switched by the time the new state reaches the bridge.
            /// </summary>
            public EnabledBindable(LantariaEnablableTextBox control)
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


            private readonly LantariaEnablableTextBox m_control;
            private readonly BindingBridge<bool> m_bridge;
        }

        /// <summary>
        ///     TextBindable implemented as an internal class to hide inherited members of
        ///     the XtraUserControl from the IDE editor.
        /// </summary>
        private class TextBindable : IBindingConsumer, IDisposable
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
            /// Starts detached; isReadonly true stops editor changes from reaching the bridge.
            /// </summary>
            public TextBindable(LantariaEnablableTextBox control, bool isReadonly)
            {
                m_bridge = new BindingBridge<string>();
                m_bridge.ValueChanged += OnBridgeValueChanged;

                m_control = control;
                m_isReadonly = isReadonly;
            }


            /// <summary>
            /// Text is set before TextChanged is hooked, so displaying the cached string is not
            /// written back to the source.
            /// </summary>
            public void Associate()
            {
                if (!m_associated)
                {
                    m_associated = true;
                    m_control.m_txtText.Text = m_value;
                    m_control.m_txtText.TextChanged += OnTextValueChanged;
                }
            }


            /// <summary>
            /// Unhooks first so that blanking the editor does not reach this endpoint's source.
            /// </summary>
            public void Dissociate()
            {
                if (m_associated)
                {
                    m_associated = false;
                    m_control.m_txtText.TextChanged -= OnTextValueChanged;
                    m_control.m_txtText.Text = string.Empty;
                }
            }


            public void Dispose()
            {
                Dissociate();
                m_bridge.ValueChanged -= OnBridgeValueChanged;
            }


            /// <summary>
            /// The cache is updated whether or not the endpoint is attached; the editor only
            /// follows while attached.
            /// </summary>
            private void OnBridgeValueChanged(BindingBridge<string> sender, EventArgs<string> args)
            {
                m_value = args.Data;

                if (m_associated)
                {
                    m_control.m_txtText.Text = m_value;
                }
            }


            private void OnTextValueChanged(object sender, EventArgs args)
            {
                if (!m_isReadonly)
                {
                    m_bridge.Value = m_control.m_txtText.Text;
                }
            }


            private readonly LantariaEnablableTextBox m_control;
            private readonly bool m_isReadonly;

            private readonly BindingBridge<string> m_bridge;

            /// <summary>
            /// Null until the bridge first reports a value.
            /// </summary>
            private string m_value;
            /// <summary>
            /// Guards Associate and Dissociate so the TextChanged handler is never hooked twice or
            /// removed when absent.
            /// </summary>
            private bool m_associated;
        }
    }
}
