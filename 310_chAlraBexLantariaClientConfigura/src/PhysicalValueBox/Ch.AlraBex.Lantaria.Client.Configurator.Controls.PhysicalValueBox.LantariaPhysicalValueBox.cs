using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox
{
    #region using

    using Lantaria.Winform.Controls;
    #endregion

    /// <summary>
    /// Binds a PhysicalValue to the view model through a BindingBridge&lt;PhysicalValue&gt;.
    /// </summary>
    public class LantariaPhysicalValueBox : Lantaria.Winform.Controls.LantariaPhysicalValueBox, IBindingConsumer
    {
        #region Private members

        private readonly BindingBridge<PhysicalValue> m_bridge;
        private IContainer components;

        #endregion

        #region constructor...

        /// <summary>
        /// Runs once, before the first instance is created, so the custom repository item is
        /// registered before any box exists.
        /// </summary>
        static LantariaPhysicalValueBox()
        {
            LantariaRepositoryItemPhysicalValueBox.RegisterCustomEdit();
        }

        public LantariaPhysicalValueBox()
        {
            InitializeComponent();

            m_bridge = new BindingBridge<PhysicalValue>();
            m_bridge.ValueChanged += OnBridgeValueChanged;
        }

        #endregion ...constructor

        #region Public methods

        public void SetUnitNull()
        {
            base.SetUnitNull();
        }        

        #endregion Public methods

        #region Event handlers

        /// <summary>
        /// The base notification runs first, so the Value read afterwards reflects what the base
        /// class did with the edit.
        /// </summary>
        protected override void NotifyValueChanged()
        {
            base.NotifyValueChanged();
            m_bridge.Value = Value;
        }

        /// <summary>
        /// If assigning Value raises NotifyValueChanged, the same value goes back to the bridge.
        /// </summary>
        private void OnBridgeValueChanged(BindingBridge<PhysicalValue> sender, EventArgs<PhysicalValue> args)
        {
            Value = args.Data;
        }

        #endregion Event handlers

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

        #region Dispose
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
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaPhysicalValueBox));
            this.SuspendLayout();
            // 
            // LantariaPhysicalValueBox
            // 
            this.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.Size = new System.Drawing.Size(424, 16);
            this.TabStop = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
