using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
    /// <summary>
    /// An interface for a binding adapter that converts values between the consumer's and source's property between <see cref="Object"/> and <typeparamref name="T"/> type.
    /// </summary>
    public interface IBindingAdapter<T>
    {
        /// <summary>
        /// Converts from source to consumer.
        /// </summary>
        /// <param name="value">A value instance of <see cref="Object" /> type.</param>
        /// <param name="property">The source object of conversion.</param>
        /// <returns>A converted value instance of <typeparamref name="T"/> type.</returns>
        T ConvertFromProperty(object value, IBindableProperty property);

        /// <summary>
        /// Converts from consumer to source.
        /// </summary>
        /// <param name="value">A value instance of T type.</param>
        /// <param name="property">The source object of conversion.</param>
        /// <returns>A converted value instance of <see cref="Object" />.</returns>
        object ConvertToProperty(T value, IBindableProperty property);
    }
}
