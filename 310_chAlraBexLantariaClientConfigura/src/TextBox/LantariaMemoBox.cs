/*
 * Memo editor that acts as its own binding consumer through one string bridge. Text changes go
 * into the bridge, and bridge changes replace the text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox
{
    /// <summary>
    /// Writes every text change, including each keystroke, to the bound property. LantariaTextBox
    /// instead waits for validation.
    /// </summary>
    public class LantariaMemoBox : MemoEdit, IBindingConsumer
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBindingSource BindingSource
        {
            get => m_bridge.Source;
            set => m_bridge.Source = value;
        }


        public string BindingPropertyName
        {
            get => m_bridge.PropertyName;
            set => m_bridge.PropertyName = value;
        }


        public LantariaMemoBox()
        {
            InitializeComponent();

            Margin = new Padding(2, 3, 3, 1);

            m_bridge = new BindingBridge<string>();
            m_bridge.ValueChanged += OnValueChanged;
        }


        /// <summary>
        /// The base call comes first, so TextChanged subscribers run before the bridge receives the
        /// new text.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            m_bridge.Value = Text;
        }


        /// <summary>
        /// Assigning Text passes through OnTextChanged again, which writes the same string back
        /// into the bridge.
        /// </summary>
        private void OnValueChanged(BindingBridge<string> sender, EventArgs<string> args)
        {
            Text = args.Data;
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private readonly BindingBridge<string> m_bridge;

        private System.ComponentModel.IContainer components;
    }
}
