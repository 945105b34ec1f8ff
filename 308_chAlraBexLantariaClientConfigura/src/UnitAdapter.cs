using System;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Provides a <see cref="DocumentGridAdapter"/> implementation which converts the the source type, <see cref="Unit"/>, 
    /// of a <see cref="GridDocument"/>, into a <see cref="string"/>, that can be displayed in the cell editor control.
    /// </summary>
    public class UnitAdapter : DocumentGridAdapter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitAdapter"/> class.
        /// </summary>
        /// <param name="bindableControl">The bindable control.</param>
        public UnitAdapter(IBindable bindableControl)
            : base(bindableControl)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Transforms the <see cref="Unit"/> into its corresponding <see cref="string"/>.
        /// </summary>
        /// <param name="value">The value of type <see cref="Unit"/></param>
        /// <returns>A <see cref="string"/> which represents the <see cref="Unit"/> that is being passed into the method.</returns>
        protected override object AdaptValue(object value)
        {
            // Only null is filtered; a non-null value of another type throws InvalidCastException
            // on the cast.
            if (value != null)
            {
                return ((Unit)value).Symbol;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the type that the source type converts into.
        /// </summary>
        /// <param name="sourceType">Input type <see cref="Unit"/> which is converted into a <see cref="string"/>.</param>
        /// <returns><see cref="string"/> which represents the output type.</returns>
        /// <exception cref="NotSupportedException"></exception>
        protected override Type AdaptType(Type sourceType)
        {
            // Exact type match; subclasses of Unit are rejected.
            if (sourceType.Equals(typeof(Unit)))
            {
                return typeof(string);
            }

            throw new NotSupportedException();
        }

        #endregion
    }
}
