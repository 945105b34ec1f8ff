/*
 * Time span editor bound through a TimeSpan bridge. Edit value changes go into the bridge, and
 * bridge changes become the edit value.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox
{
    public class LantariaTimeSpan : TimeSpanEdit, IBindingConsumer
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


        public LantariaTimeSpan()
        {
            m_bridge = new BindingBridge<TimeSpan>();
            m_bridge.ValueChanged += OnValueChanged;
        }


        /// <summary>
        /// Sends the parsed TimeSpan, not the raw EditValue, to the bridge after base handling.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();

            m_bridge.Value = TimeSpan;
        }


        /// <summary>
        /// Assigning EditValue runs OnEditValueChanged, which writes the value back into the
        /// bridge.
        /// </summary>
        private void OnValueChanged(BindingBridge<TimeSpan> sender, EventArgs<TimeSpan> args)
        {
            EditValue = args.Data;
        }


        private readonly BindingBridge<TimeSpan> m_bridge;
    }
}
