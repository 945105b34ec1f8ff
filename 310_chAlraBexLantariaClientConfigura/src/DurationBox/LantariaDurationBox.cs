using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox
{
    public class LantariaDurationBox : TextEdit, IBindingConsumer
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

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Duration Value
        {
            get => m_value;
            set
            {
                m_value = value;
                EditValue = value.ToString();
            }
        }


        public bool UseDefaultLookAndFeel { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLantariaDurationBox Properties => (RepositoryItemLantariaDurationBox)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLantariaDurationBox();
        }


        public LantariaDurationBox()
        {
            m_bridge = new BindingBridge<Duration>();
            m_bridge.ValueChanged += OnValueChanged;
        }


        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();

            try
            {
                m_value = Duration.Parse(Text);
            }
            catch (Exception)
            {
                return;
            }
            if (Properties?.AvailableUnits != null && Array.IndexOf(Properties.AvailableUnits, m_value.Unit) < 0)
            {
                return;
            }
            m_bridge.Value = m_value;
        }


        private void OnValueChanged(BindingBridge<Duration> sender, EventArgs<Duration> args)
        {
            Value = args.Data;
        }


        private readonly BindingBridge<Duration> m_bridge;
        private Duration m_value;
    }

    public class RepositoryItemLantariaDurationBox : RepositoryItemTextEdit
    {
        public DurationUnit[] AvailableUnits { get; set; }
    }
}
