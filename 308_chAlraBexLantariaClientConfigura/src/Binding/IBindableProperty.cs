using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
    /// <summary>
    /// A pattern for a bindable property of a binding source.
    /// </summary>
    public interface IBindableProperty
    {
        /// <summary>
        /// Occurs before a change is made.
        /// </summary>
        event EventHandler<IBindableProperty, BindingEventArgs> Changing;

        /// <summary>
        /// Occurs after a change is made.
        /// </summary>
        event EventHandler<IBindableProperty, BindingEventArgs> Changed;

        /// <summary>
        /// Name of the property.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Type of the property.
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Value of the property.
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Flag, if the property is readonly.
        /// </summary>
        bool IsReadonly { get; }

        /// <summary>
        /// Source of the property.
        /// </summary>
        IBindingSource Source { get; }
    }
}
