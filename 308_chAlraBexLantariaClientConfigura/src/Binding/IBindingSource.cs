using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
    /// <summary>
    /// A pattern for a binding source that summarizes a collection of <see cref="IBindableProperty" />s.
    /// </summary>
    public interface IBindingSource
    {
        /// <summary>
        /// Returns the property based on the provided name.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>Corresponding instance of a <see cref="IBindableProperty" />;
        /// or if no such property exists, <see langword="null" />.</returns>
        IBindableProperty this[string propertyName] { get; }

        /// <summary>
        /// Checks if a property with the provided <paramref name="propertyName"/> exists.
        /// </summary>
        /// <param name="propertyName">The name of the property to search.</param>
        /// <returns>
        ///   <see langword="true" /> of a property with the provided <paramref name="propertyName" /> exists; otherwise, <see langword="false" />.
        /// </returns>
        [Pure]
        bool ExistsProperty(string propertyName);

        /// <summary>
        /// Tries to gets the property based on the provided <paramref name="propertyName" /> and returns <see langword="true"/> if successful.
        /// </summary>
        /// <param name="propertyName">The name of the property to search.</param>
        /// <param name="property">Corresponding instance of a <see cref="IBindableProperty" />;
        /// or if no such property exists, <see langword="null" />.</param>
        /// <returns>
        /// <see langword="true" /> of a property with the provided <paramref name="propertyName" /> exists; otherwise, <see langword="false" />.
        /// </returns>
        [Pure]
        bool TryGetProperty(string propertyName, [CanBeNull] out IBindableProperty property);
    }
}
