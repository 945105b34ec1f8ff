/*
 * Wraps a third-party text box in a one-row table layout and exposes it as a bindable IP address
 * field. Binding pushes a value in through IBindable.Value, and OnUnbind clears the text. When
 * focus leaves the field, the Validating handler parses the text. On failure it cancels
 * validation, which keeps focus in the field. On success it raises ValueChanged with the parsed
 * address. The handler is attached to m_textBox, so each constructor must run InitializeComponent
 * before InitializeTextField.
 */
using System.ComponentModel;
using System;
using System.Net;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Extended Text Box only usingle for IP 
    /// </summary>
    public class LantariaIpAddressTextBox : UserControl, IBindable
    {
        #region IBindable Members

        public event BindableValueChangedHandler ValueChanged;

        object IBindable.Value
        {
            set
            {
                // Only IPAddress instances are shown; any other value, including null, leaves the
                // current text unchanged.
                if (value != null && value is IPAddress)
                {
                    m_textBox.Text = value.ToString();
                }
            }
        }

        void IBindable.NotifyType(Type type)
        {
        }

        void IBindable.OnUnbind()
        {
            // An empty text does not parse as an address, so leaving the field after unbinding
            // keeps validation cancelled until an address is typed.
            m_textBox.Text = "";
        }

        #endregion

        #region Construction/Destruction

        public LantariaIpAddressTextBox()
        {
            InitializeComponent();
            InitializeTextField();
        }

        public LantariaIpAddressTextBox(IContainer container)
        {
            // Registering with the container lets it dispose this control along with its other
            // components.
            container.Add(this);
            InitializeComponent();
            InitializeTextField();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Initialize the text box
        /// </summary>
        private void InitializeTextField()
        {
            // Validate the address when the text field is left
            m_textBox.Validating += MaskedTextBox_Validating;
        }

        #endregion

        #region Event methods

        /// <summary>
        /// Check valid network address
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaskedTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Uses the framework parser, so both IPv4 and IPv6 text forms are accepted; text such
            // as "abc" fails and blocks focus from leaving.
            if (!IPAddress.TryParse(m_textBox.Text, out IPAddress result))
            {
                // Failed
                e.Cancel = true;
            }
            else
            {                
                if (ValueChanged != null)
                {
                    // Raised on every successful validation, even when the address is the same as
                    // before.
                    ValueChanged(this, new BindableValueChangedArgs(result));
                }                
            }
        }       

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            m_tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            m_textBox = new Nevron.UI.WinForm.Controls.NTextBox();
            m_tlpLayout.SuspendLayout();
            SuspendLayout();
            // 
            // m_tlpLayout
            // 
            m_tlpLayout.ColumnCount = 1;
            m_tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpLayout.Controls.Add(m_textBox, 0, 0);
            m_tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpLayout.Location = new System.Drawing.Point(0, 0);
            m_tlpLayout.Margin = new System.Windows.Forms.Padding(0);
            m_tlpLayout.Name = nameof(m_tlpLayout);
            m_tlpLayout.RowCount = 1;
            m_tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpLayout.Size = new System.Drawing.Size(150, 22);
            m_tlpLayout.TabIndex = 0;
            // 
            // m_textBox
            // 
            m_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            m_textBox.Location = new System.Drawing.Point(0, 0);
            m_textBox.Margin = new System.Windows.Forms.Padding(0);
            m_textBox.Name = nameof(m_textBox);
            m_textBox.Size = new System.Drawing.Size(150, 22);
            m_textBox.TabIndex = 1;
            // 
            // LantariaIpAddressTextBox
            // 
            Controls.Add(m_tlpLayout);
            Name = nameof(LantariaIpAddressTextBox);
            Size = new System.Drawing.Size(150, 22);
            m_tlpLayout.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Private attributes

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel m_tlpLayout;

        private Nevron.UI.WinForm.Controls.NTextBox m_textBox;

        #endregion
    }
}
