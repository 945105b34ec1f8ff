using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls
{
    /// <summary>
    /// Binds the file path text to a string property of the view model through a BindingBridge.
    /// Text is passed on as typed, with no parsing or checking.
    /// </summary>
    public class FileBrowserButtonEdit : Lantaria.Controls.FileBrowserButtonEdit, IBindingConsumer
    {
        #region Private members

        private readonly BindingBridge<string> m_bridge;
        private IContainer components;

        #endregion

        #region constructor...

		public FileBrowserButtonEdit()
        {
            InitializeComponent();
            m_bridge = new BindingBridge<string>();
            // Setting Text from the bridge raises TextChanged, so the same string is written back
            // to the bridge. That round trip has to stay harmless.
            m_bridge.ValueChanged += OnBridgeValueChanged;
            TextChanged += OnTextChanged;
        }

        #endregion ...constructor







        /// <summary>
        /// Name of the property to which this binding is attached
        /// The data in this property is read via name-based property access
        /// </summary>
        public string BindingPropertyName
        {
            get { return m_bridge.PropertyName; }
            set { m_bridge.PropertyName = value; }
        }

        /// <summary>
        /// The glue between the binding configuration (the consuming side, "view")
        /// and the binding itself
        /// Must not be null
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IBindingSource BindingSource
        {
            get { return m_bridge.Source; }
            set { m_bridge.Source = value; }
        }

        /// <summary>
        /// Runs on every text change, so half-typed paths also reach the bound property.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs eventArgs)
        {
            m_bridge.Value = Text;
        }

        private void OnBridgeValueChanged(BindingBridge<string> sender, EventArgs<string> args)
        {
            Text = args.Data;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
