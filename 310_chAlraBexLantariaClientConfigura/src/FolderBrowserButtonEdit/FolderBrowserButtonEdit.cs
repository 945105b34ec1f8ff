using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.FolderBrowserButtonEdit
{
    public class FolderBrowserButtonEdit : Lantaria.Controls.FolderBrowserButtonEdit, IBindingConsumer
    {
        private readonly BindingBridge<string> m_bridge;

		public FolderBrowserButtonEdit()
        {
            m_bridge = new BindingBridge<string>();
            m_bridge.ValueChanged += OnBridgeValueChanged;
            TextChanged += OnTextChanged;
        }

        public string BindingPropertyName
        {
            get { return m_bridge.PropertyName; }
            set { m_bridge.PropertyName = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IBindingSource BindingSource
        {
            get { return m_bridge.Source; }
            set { m_bridge.Source = value; }
        }

        private void OnTextChanged(object sender, EventArgs eventArgs)
        {
            m_bridge.Value = Text;
        }

        private void OnBridgeValueChanged(BindingBridge<string> sender, EventArgs<string> args)
        {
            Text = args.Data;
        }
    }
}
