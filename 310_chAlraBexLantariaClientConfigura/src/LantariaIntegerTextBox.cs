using System;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls
{
    using Lantaria.Winform.Controls;

    /// <summary>
    /// Integer editor bound through a BindingBridge&lt;int&gt;. OnLeave commits the text and then
    /// shows the bridge value again.
    /// </summary>
    public class LantariaIntegerTextBox : LantariaIntegerTextEdit, IBindingConsumer
    {
        #region Private members

        private readonly BindingBridge<int> m_bridge;
        private IContainer components;

        #endregion

        #region constructor...

		public LantariaIntegerTextBox()
        {
            InitializeComponent();

            m_bridge = new BindingBridge<int>();
            m_bridge.ValueChanged += OnBridgeValueChanged;
        }

        #endregion ...constructor


        #region Event handlers

        /// <summary>
        /// Pushes only when EditValue parses as an int. Null or unparsable text leaves the bridge
        /// value unchanged.
        /// </summary>
        protected virtual void NotifyValueChanged()
        {
            int intValue;


            if (EditValue != null && int.TryParse(EditValue.ToString(), out intValue))
            {
                m_bridge.Value = intValue;
            }
        }

        /// <summary>
        /// Commit a parsable entry first, then show the bridge value. Rejected text is replaced by
        /// the last value the bridge holds.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            int intValue;
            // int.TryParse rejects fractions such as "3.5" and numbers beyond the Int32 range such
            // as 3000000000. The bridge then keeps its old value, and that value is shown again
            // below.
            if (EditValue != null && int.TryParse(EditValue.ToString(), out intValue))
            {
                m_bridge.Value = intValue;
            }

            var bridgeValue = m_bridge.Value;

            // Equals compares boxed values. An int never equals an EditValue held as a string or
            // decimal, so in that case the value is assigned again.
            if (!Equals(EditValue, bridgeValue))
            {
                EditValue = bridgeValue;
            }
        }


        private void OnBridgeValueChanged(BindingBridge<int> sender, EventArgs<int> args)
        {
            EditValue = args.Data;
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
        public IBindingSource BindingSource
        {
            get { return m_bridge.Source; }
            set { m_bridge.Source = value; }
        }

        /// <summary>
        /// This object specifies how to convert from the data types of the bound properties
        /// to the data types of this control. Only allow/use the generic one
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IBindingAdapter<int> BindingAdapter
        {
            get { return m_bridge.Adapter; }
            set { m_bridge.Adapter = value; }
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
