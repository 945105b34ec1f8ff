/*
 * Single-line editor bound through a string bridge that receives the typed text only on
 * validation, or when UpdateBridgeValue is called. An optional adapter can be set on the bridge.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox
{
    public class LantariaTextBox : TextEdit, IBindingConsumer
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


        /// <summary>
        /// Passed to the bridge; it sits between the text and the bound property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBindingAdapter<string> BindingAdapter
        {
            get => m_bridge.Adapter;
            set => m_bridge.Adapter = value;
        }


        public LantariaTextBox()
        {
            InitializeComponent();

            Margin = new Padding(2, 3, 3, 1);

            m_bridge = new BindingBridge<string>();
            m_bridge.ValueChanged += OnValueChanged;
        }


        /// <summary>
        /// Writes Text to the bridge, then reads it back. If the bridge holds a different string,
        /// for example after the adapter changed it, the editor shows the bridge's string so both
        /// agree. Being public, it lets callers commit typed text without waiting for validation.
        /// </summary>
        public void UpdateBridgeValue()
        {
            m_bridge.Value = Text;

            string bridgeValue = m_bridge.Value;
            if (Text != bridgeValue)
            {
                Text = bridgeValue;
            }
        }


        /// <summary>
        /// Validated handlers run before the commit because the base call comes first.
        /// </summary>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);

            UpdateBridgeValue();
        }


        /// <summary>
        /// Reads m_bridge.Value rather than args.Data, so the text shows whatever the bridge holds
        /// after the change.
        /// </summary>
        private void OnValueChanged(BindingBridge<string> sender, EventArgs<string> args)
        {
            Text = m_bridge.Value;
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
