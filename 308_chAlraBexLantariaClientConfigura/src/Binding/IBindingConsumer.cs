using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
    /// <summary>
    /// A pattern for a class that binds to a property of a binding source.
    /// </summary>
    public interface IBindingConsumer
    {
        /// <summary>
        /// Name of the binding source property.
        /// </summary>
        string BindingPropertyName { get; set; }

        /// <summary>
        /// Property source.
        /// </summary>
        IBindingSource BindingSource { get; set; }
    }
}
