using System;
using ch.AlraBex.Lantaria.Controls.Binding;
using AdapterResources = ch.AlraBex.Lantaria.Client.Configurator.Adapters.Resources;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Provides a <see cref="DocumentGridAdapter"/> implementation which converts the the source type, <see cref="bool"/>, 
    /// of a <see cref="GridDocument"/>, into a <see cref="string"/>, that can be displayed in the cell editor control. 
    /// - The <see cref="IsDisabledDocumentAdapter"/> adapeter can operate on a source
    /// of type <see cref="bool"/> and maps the <see cref="bool"/> value onto the <c>Disabled</c>
    /// and <c>Enabled</c> values of the <c>IsDisabledDocumentAdapter</c> 
    /// class in the resources.
    /// </summary>
    public class IsDisabledDocumentAdapter : DocumentGridAdapter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IsDisabledDocumentAdapter"/> class.
        /// </summary>
        /// <param name="bindableControl">The bindable control.</param>
        public IsDisabledDocumentAdapter(IBindable bindableControl)
            : base(bindableControl)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Transforms the <see cref="bool"/> into its corresponding <see cref="string"/>.
        /// </summary>
        /// <param name="value">The value of type <see cref="bool"/>.</param>
        /// <returns>A <see cref="string"/> which represents the <see cref="bool"/> that is being passed into the method.</returns>
        protected override object AdaptValue(object value)
        {
            // Only a boxed bool is mapped; null or any other type gives an empty cell.
            if (value is bool)
            {
                // True means disabled, so true shows the Disabled text and false shows the Enabled
                // text.
                return (bool)value ? AdapterResources.IsDisabledDocumentAdapter.Disabled : AdapterResources.IsDisabledDocumentAdapter.Enabled;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the type that the source type converts into.
        /// </summary>
        /// <param name="sourceType">Input type <see cref="bool"/> which is converted into a <see cref="string"/>.</param>
        /// <returns><see cref="string"/> which represents the output type.</returns>
        /// <exception cref="NotSupportedException"></exception>
        protected override Type AdaptType(Type sourceType)
        {
            // Exact type match; nullable bool columns are rejected as well.
            if (sourceType.Equals(typeof(bool)))
            {
                return typeof(string);
            }

            throw new NotSupportedException();
        }

        #endregion
    }
}
