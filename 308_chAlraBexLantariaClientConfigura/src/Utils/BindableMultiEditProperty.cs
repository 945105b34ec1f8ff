using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Utils
{
    /// <summary>
    /// Holds the value in view form. Writes from the view raise ValueChanged with the converted
    /// object value. Writes from Binder through IBindable.Value only store the value and raise
    /// nothing, which keeps updates from looping back.
    /// </summary>
    public class BindableMultiEditProperty : IBindable
    {
        public event BindableValueChangedHandler ValueChanged;

        protected LantariaConfiguratorPropertyDescriptor Descriptor { get; private set; }

        protected IConfigurationNode ConfigurationNode { get; private set; }

        private object m_value;

        public virtual object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;

                if (ValueChanged != null)
                {
                    // Subscribers receive the object form of the value, while m_value keeps the
                    // view form.
                    ValueChanged(this, new BindableValueChangedArgs(ConvertFromViewToObject(m_value)));
                }

                OnValueChangedFromView();
            }
        }

        object IBindable.Value
        {
            set
            {
                m_value = ConvertFromObjectToView(value);
            }
        }

        public BindableMultiEditProperty(LantariaConfiguratorPropertyDescriptor descriptor, IConfigurationNode configurationNode)
        {
            Descriptor = descriptor;
            ConfigurationNode = configurationNode;
        }

        void IBindable.NotifyType(System.Type type) { }
        void IBindable.OnUnbind()
        {
            // After unbinding, Value reads null until the property is bound again.
            m_value = null;
        }

        /// <summary>
        /// Converts value from view type to inner type
        /// </summary>
        /// <param name="value">Value determined by user</param>
        /// <returns>Converted value</returns>
        protected virtual object ConvertFromViewToObject(object value)
        {
            return value;
        }

        /// <summary>
        /// Converts value from inner type to view type
        /// </summary>
        /// <param name="value">Value to be displayed on the view</param>
        /// <returns>Converted value</returns>
        protected virtual object ConvertFromObjectToView(object value)
        {
            return value;
        }

        /// <summary>
        /// Override this method, if you want to take a special action, when the value changed from the view
        /// </summary>
        protected virtual void OnValueChangedFromView()
        {
            // Changing ActivationState also makes Binder refresh IsDisabled on the same node, so
            // views bound to it update. The names match Helper's ACTIVATION_STATE and IS_DISABLED.
            if (Descriptor.Name == "ActivationState")
            {
                Binder.Pulse(ConfigurationNode, "IsDisabled");
            }
        }
    }
}
